/*
 * Builds a PDF table of line shear reactions for one layer, grouped by storey, with an optional
 * capacity-check column. Create sorts the reactions, decides which columns are shown, takes a
 * header table from PdfReactionLoadHeader, then writes a storey cell and one row per reaction
 * through CreateRow. CreateRow and ShearEdgeConnectionPlasticLimit read the current reaction from
 * the setShearReaction field, so that field must be set before each call. The remaining row cells
 * come from PdfLineLoadTable.CreateRow, which writes into the same table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Domain;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.UnitOfWork;
using FluentPDF;
using FluentPDF.File;
using FluentPDF.Enum;
using Domain.Models.Dimension.Storey;
using Domain.Rotation2D.Reactions;
using Domain.UnitOfWork.Repository.Print;

namespace WelveTia.Print.Tables.Loads.LineLoads
{
    public class PdfShearReactionTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly Domain.Services.Selector.IBuildingSelector buildingSelector;
        private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;
        private readonly PdfLineLoadTable pdfLineLoadTable;
        private readonly PdfReactionLoadHeader pdfReactionLoadHeader;
        /// <summary>
        /// Sorted and materialised copy of the input; AnyCheck reads it, so it must be set before
        /// AnyCheck runs.
        /// </summary>
        private IEnumerable<ReactionShearLoad2D> shearReactions;
        /// <summary>
        /// Reaction of the row being written; shared by CreateRow and
        /// ShearEdgeConnectionPlasticLimit instead of being passed as a parameter.
        /// </summary>
        private ReactionShearLoad2D setShearReaction;
        private FluentPDF.Table.ITableBuilder table;
        private bool isElementConnectionVisible;

        public PdfShearReactionTable(IPdfBuilder pdfBuilder, Domain.Services.Selector.IBuildingSelector buildingSelector,
            Domain.UnitOfWork.IUnitOfWork unitOfWork, PdfLineLoadTable pdfLineLoadTable, PdfReactionLoadHeader pdfReactionLoadHeader)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfLineLoadTable = pdfLineLoadTable;
            this.pdfReactionLoadHeader = pdfReactionLoadHeader;
        }

        public void Create(IEnumerable<ReactionShearLoad2D> inputLineLoads, string layerName)
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            // ToList fixes the order once, so Any and AnyCheck do not re-sort the input each time
            // they enumerate it.
            shearReactions = inputLineLoads.OrderBy(x => x.GetBoundingBox2D().MinimumPoint.Y)
                .ThenBy(x => x.GetBoundingBox2D().MinimumPoint.X).ToList();


            // Empty input leaves no table at all, not even a header.
            if (!shearReactions.Any()) return;

            isElementConnectionVisible = true;
            // With fewer than two shells, the element-connection column is hidden for every row.
            if (buildingSelector.Shells().SelectAll().Count() < 2)
            {
                isElementConnectionVisible = false;
            }

            // The check column appears only when print settings ask for checks and at least one
            // reaction has a shear limit.
            var hasCheck = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks() && AnyCheck();
            table = pdfReactionLoadHeader.Create(isElementConnectionVisible, true, false, true, hasCheck, layerName);

            table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();

            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // A reaction is assigned to a storey by the elevation of its bounding-box minimum
                // Y; one whose storey guid matches no storey is never printed.
                var locationShearReactions = shearReactions.Where(x =>
                        unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(
                            x.Location.GetBoundingBox2D().MinimumPoint.Y, 3) == storey.Guid)
                    .OrderBy(x => x.GetLineSegment().Point1.Y.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point2.Y.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point1.X.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point2.X.Round(2)).ToList();

                if (locationShearReactions.Any())
                {
                    // The storey cell spans as many rows as the storey has reactions, so each
                    // later CreateRow fills only the columns to its right.
                    table.AddLineBetween().StartIndex(0).ToLastColumn(0).AddCell(storey.Name).MaxWidth(40)
                        .RowSpan(locationShearReactions.Count).VerticalAlignment(VerticalAlignment.Top).Build();
                    foreach (var reactionShearLoad2D in locationShearReactions)
                    {
                        setShearReaction = reactionShearLoad2D;
                        CreateRow(hasCheck);
                    }
                }
            }


            // The whole table is filled before the format is checked, so an unknown format throws
            // only after all rows have been written.
            switch (printFormat)
            {
                case PrintFormat.FullSizeFormat:
                    table.AddBottomLine().Build();
                    break;
                case PrintFormat.A4Format:
                    table.AddBottomLine().AddToDocumentHere();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void CreateRow(bool anyChecks)
        {
            if (anyChecks)
            {
                if (AddCheck(setShearReaction))
                {
                    table.AddCell(ShearEdgeConnectionPlasticLimit()).Build();
                }
                else
                {
                    // Skipping the cell keeps the columns aligned when this reaction has no limit
                    // but others do.
                    table.SkipCells(1);
                }
            }

            pdfLineLoadTable.CreateRow(setShearReaction, true, setShearReaction.EdgeConnections.Select(x => x.GetElementGuid()).ToList(), true,
                isElementConnectionVisible, table);
        }

        private bool AddCheck(ReactionShearLoad2D shearReaction)
        {
            // A limit below Double.MaxValue is finite, so the reaction itself needs a check;
            // otherwise any connected edge connection with a plastic shear limit also qualifies.
            if (shearReaction.UpperShearLimit() < Double.MaxValue) return true;
            return shearReaction.EdgeConnections
                .Select(shearReactionEdgeConnection => unitOfWork.EdgeConnectionRepository.Get(shearReactionEdgeConnection.GetEdgeConnectionGuid()))
                .Any(edgeConnection => edgeConnection.PlasticLimits.HasShearLimit());
        }

        private bool AnyCheck()
        {
            return shearReactions.Any(AddCheck);
        }

        private BlockElementAction ShearEdgeConnectionPlasticLimit()
        {
            // The icon shows approved when the reaction has capacity, otherwise an error.
            var info = pdfBuilder.Add.Images().InformationImageType(setShearReaction.HasCapacity()
                ? InfoType.Approved
                : InfoType.Error);
          
            var text = pdfBuilder.Add.Text();
            var loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            var isFirst = true;
            foreach (var elementEdgeConnection in setShearReaction.EdgeConnections)
            {
                // Lines separate the entries for the edge connections inside one tooltip.
                if (!isFirst)
                {
                    text.AppendLine();
                }
                
                isFirst = false;
                var name = string.Empty;
                var element = unitOfWork.ElementRepository.Get(elementEdgeConnection.GetElementGuid());
                if (element != null)
                {
                    name = element.Name;
                }
                
                // When a line support is found under the same guid, its name replaces the element
                // name; if neither is found, the name stays empty.
                var lineSupport = unitOfWork.LineSupportRepository.Get(elementEdgeConnection.GetElementGuid());

                if (lineSupport != null)
                {
                    name = lineSupport.Name;
                }
                
                text.AppendLine(name).AppendMath("v").AppendMathSubscript("Ed").AppendEqual();
                
                // Retirara max kraft
                var max = elementEdgeConnection.GetForceDistribution(loadCombinationGuid)
                    .X.Max(x => x.GetMaximumAbsoluteValue()).Round(2);
                // Both sides are rounded to two decimals before comparing; for example, max 12.34
                // and lower 15 give "12.34 kN/m < " followed by 15, and equal values also print "
                // < ".
                var lower = setShearReaction.GetMinimumDesignValue().Round(2);
                text.Append(max).Append(" kN/m")
                    .Append(max <= lower ? " < " : " > ")
                    .Append(lower);
            }

            // The check text is attached as a tooltip on the icon, so the cell itself shows only
            // the icon.
            return info.Action.ToolTip(text.GetText(), FluentPDF.Common.Fonts.Regular)
                .Build();
        }
    }
}
