/*
 * Renders the PDF table of combined normal and shear edge-connection reactions, grouped by storey
 * and ordered by position. Create reads the print settings, builds the header through
 * PdfReactionLoadHeader, then walks the storeys. For each reaction it stores the reaction in
 * setLineLoad and calls CreateRow. The capacity icon, tooltip text and info type are all computed
 * from that field, so it must be set before any of them run. The element-visibility,
 * constant-force and calculation-check flags go to the header and also decide which optional cells
 * each row adds, keeping rows aligned with the header columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using WelveTia.Print.Tables.EdgeConnections.ToolTip;
using ExtensionMethods = Common.ExtensionMethods.ExtensionMethods;

namespace WelveTia.Print.Tables.EdgeConnections
{
    public class CombinedNormalAndShearLoadTable
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfReactionLoadHeader pdfReactionLoadHeader;
        private readonly PdfCompressionZoneToolTip pdfCompressionZoneToolTip;
        private readonly PdfTensionZoneToolTip pdfTensionZoneToolTip;
        private readonly PdfShearZoneToolTip pdfShearZoneToolTip;
        private readonly PdfSlidingZoneToolTip pdfSlidingZoneToolTip;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        /// <summary>
        /// Reaction of the row being built; Create writes it before each CreateRow and every helper
        /// below reads it, so one instance builds one table at a time.
        /// </summary>
        private ReactionSegment2D setLineLoad;
        /// <summary>
        /// Refreshed from print settings on each Create; when true every row starts with a capacity
        /// icon cell carrying the tooltip.
        /// </summary>
        private bool printCalculationChecks;

        public CombinedNormalAndShearLoadTable(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfReactionLoadHeader pdfReactionLoadHeader, PdfCompressionZoneToolTip pdfCompressionZoneToolTip, PdfTensionZoneToolTip pdfTensionZoneToolTip, PdfSlidingZoneToolTip pdfSlidingZoneToolTip, PdfShearZoneToolTip pdfShearZoneToolTip)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfReactionLoadHeader = pdfReactionLoadHeader;
            this.pdfCompressionZoneToolTip = pdfCompressionZoneToolTip;
            this.pdfTensionZoneToolTip = pdfTensionZoneToolTip;
            this.pdfSlidingZoneToolTip = pdfSlidingZoneToolTip;
            this.pdfShearZoneToolTip = pdfShearZoneToolTip;
        }

        private ITableBuilder table;
        /// <summary>
        /// False when the building has fewer than two shells; then rows add no element-name cell.
        /// </summary>
        private bool isElementConnectionVisible;

        public void Create(List<ReactionSegment2D> combinedForces, string layerName)
        {
            PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();

            isElementConnectionVisible = true;
            if (buildingSelector.Shells().SelectAll().Count() < 2)
            {
                isElementConnectionVisible = false;
            }

            // Both flags are refreshed before the empty check, so a null or empty list returns
            // without starting any table.
            printCalculationChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();

            if (combinedForces == null || !combinedForces.Any())
            {
                return;
            }

            // True only if every normal load is constant; a single varying load makes every row
            // add an end-value cell.
            bool isForceConstant = combinedForces.All(lineLoad => lineLoad.NormalLoad.IsForceConstant());
            table = pdfReactionLoadHeader.Create(isElementConnectionVisible, isForceConstant, true, true, printCalculationChecks, layerName);
            table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();
            // Sorted by lowest bounding-box point, Y then X; each storey's subset is re-sorted
            // below by its segment endpoints.
            combinedForces = combinedForces.OrderBy(x => x.Location.GetBoundingBox2D().MinimumPoint.Y).ThenBy(x => x.Location.GetBoundingBox2D().MinimumPoint.X).ToList();

            bool isFirstStorey = true;
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // Keeps the reactions whose lowest Y maps to this storey, then orders them by
                // endpoint coordinates rounded to two decimals, so Y values 1.004 and 1.001 both
                // become 1.00 and X decides.
                var storeyLoads = combinedForces.Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(x.Location.GetBoundingBox2D().MinimumPoint.Y, 3) == storey.Guid).OrderBy(x => global::Common.ExtensionMethods.ExtensionMethods.Round(x.GetLineSegment().Point1.Y, 2)).ThenBy(x => global::Common.ExtensionMethods.ExtensionMethods.Round(x.GetLineSegment().Point2.Y, 2)).ThenBy(x => global::Common.ExtensionMethods.ExtensionMethods.Round(x.GetLineSegment().Point1.X, 2)).ThenBy(x => global::Common.ExtensionMethods.ExtensionMethods.Round(x.GetLineSegment().Point2.X, 2)).ToList();

                if (!storeyLoads.Any())
                {
                    // Storeys without reactions add no label, no rows and no separator line.
                    continue;
                }

                if (isFirstStorey)
                {
                    isFirstStorey = false;
                }
                else
                {
                    // The separator line goes between storey groups only, never above the first
                    // one.
                    table.AddLineBetween().StartIndex(0).ToLastColumn(0);
                }

                // The storey label spans storeyLoads.Count rows, so each CreateRow call below must
                // add exactly one row of cells.
                table.AddCell(storey.Name).MaxWidthToCellSize().RowSpan(storeyLoads.Count).VerticalAlignment(VerticalAlignment.Middle).Build();

                foreach (ReactionSegment2D reaction in storeyLoads)
                {
                    setLineLoad = reaction;
                    CreateRow(isForceConstant);
                }
            }

            // Full-size output builds the table in place, A4 output inserts it at the current
            // document position, and any other format throws.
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

        private void CreateRow(bool isForceConstant)
        {
            // With calculation checks on, the icon cell comes first, before the element and
            // coordinate cells.
            if (printCalculationChecks)
            {
                table.AddCell(CapacityInfo()).Build();
            }

            // Shear force per length falls back to 0 when the reaction has no shear load.
            double setLineLoadForce = setLineLoad.ShearLoad?.GetShearForcePerUnitLength() ?? 0;

            BoundingBox2D bb = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // Coordinates are printed relative to the building's bounding-box minimum without
            // anchorage, e.g. a start at (12, 3) with minimum (2, 0) prints as (10, 3); DeepCopy
            // keeps the reaction's own points unshifted.
            Point2D startPoint = setLineLoad.Location.GetStartPoint().DeepCopy().Subtract(bb.MinimumPoint);
            Point2D endPoint = setLineLoad.Location.GetEndPoint().DeepCopy().Subtract(bb.MinimumPoint);

            // Excel-only form of the element names, with the separator from GetElementNames
            // replaced by "<->".
            string shellNames = GetElementNames(setLineLoad.ElementConnections.Select(x => x.GetElementGuid()).ToList()).Replace("̀", "<->");

            if (isElementConnectionVisible)
            {
                table.AddCell(GetElementNames(setLineLoad.ElementConnections.Select(x => x.GetElementGuid()).ToList())).MaxWidth(48).OverwriteValueInExcelExport(shellNames).Build();
            }

            // Sign for the Excel value: a start value of 5 marked as compression is shown as 5 in
            // red in the PDF and exported as -5.
            double direction = setLineLoad.NormalLoad.IsStartValueCompression ? -1 : 1;

            table.AddCell(startPoint.X).Build()
                .AddCell(startPoint.Y).Build()
                .AddCell(endPoint.X).Build()
                .AddCell(endPoint.Y).Build()
                .AddCell(Math.Abs(setLineLoad.NormalLoad.GetStartValue())).Color(setLineLoad.NormalLoad.IsStartValueCompression ? FluentPDF.Enum.Color.Red : FluentPDF.Enum.Color.DarkGreen).OverwriteValueInExcelExport(direction * Math.Abs(setLineLoad.NormalLoad.GetStartValue())).Build();

            // The end-value cell exists only in tables with varying loads and uses the same
            // compression colouring at footnote size.
            if (!isForceConstant)
            {
                table.AddCell(pdfBuilder.Add.Text(Math.Abs(setLineLoad.NormalLoad.GetEndValue())).TextStyle.Color(setLineLoad.NormalLoad.IsEndValueCompression ? FluentPDF.Enum.Color.Red : FluentPDF.Enum.Color.DarkGreen).Size(FontSize.Footnotesize).Return().Build()).Build();
            }

            // Only the magnitude of the shear force is printed.
            table.AddCell(Math.Abs(setLineLoadForce)).Build();

            Point2D point = setLineLoad.Location.GetCenter();

            // The arrow cell is added only in full-size format and points to the segment centre
            // with both coordinates scaled by 10.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(FluentPDF.Enum.Color.Blue).Build()).Action.AddArrow().ArrowTo(point.X * 10, point.Y * 10).ArrowLineStartLocation(LocationRectangle.LeftBottom).Color(FluentPDF.Enum.Color.Blue).Build().Build();
            }
        }

        private BlockElementAction CapacityInfo()
        {
            // Icon kind comes from GetInfoType and the tooltip text from InfoToolTip, both for the
            // current setLineLoad.
            return pdfBuilder.Add.Images().InformationImageType(GetInfoType()).Action.ToolTip(InfoToolTip(), FluentPDF.Common.Fonts.Regular).Build();
        }

        private string InfoToolTip()
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                // With tooltips switched off the icon gets a null tooltip text.
                return null;
            }

            var text = pdfBuilder.Add.Text();
            // Sections are appended in the order compression, tension, shear, sliding; trailing
            // line breaks of the last section are trimmed below.
            text.Append(pdfCompressionZoneToolTip.DesignCompressionStressToolTip(setLineLoad.NormalLoad.DefaultReaction.Compression, setLineLoad.NormalLoad?.ConnectedReaction?.Compression));
            text.Append(pdfTensionZoneToolTip.DesignTensionStressToolTip(setLineLoad.NormalLoad.DefaultReaction.Tension, setLineLoad.NormalLoad?.ConnectedReaction?.Tension));
            text.Append(pdfShearZoneToolTip.DesignShearToolTip(setLineLoad.ShearLoad));
            text.Append(SlidingToolTip());

            return text.GetStringBuilder().ToString().TrimEnd('\r', '\n');
        }

        private StringBuilder SlidingToolTip()
        {
            StringBuilder controlString = new StringBuilder();

            // The sliding check is printed only when a shear load exists, its force per length
            // exceeds 0.01 in magnitude and its minimum design value is below 990000; otherwise
            // the builder stays empty.
            if (setLineLoad.ShearLoad != null &&
                Math.Abs(setLineLoad.ShearLoad.GetShearForcePerUnitLength()) > Math.Pow(10, -2) &&
                setLineLoad.ShearLoad.GetMinimumDesignValue() < Math.Pow(10, 6) * .99)
            {
                // The comparison sign follows the overall shear capacity, while the heading's
                // break text follows friction capacity only.
                string greaterOrLessThenSign = setLineLoad.ShearLoad.HasCapacity() ? " < " : " > ";

                controlString.AppendLine(printingLanguage.Sliding + " - " + Capacity(setLineLoad.ShearLoad.FrictionHasCapacity())).AppendLine(pdfSlidingZoneToolTip.Load(setLineLoad.ShearLoad) + " " + greaterOrLessThenSign + " " + pdfSlidingZoneToolTip.Design(setLineLoad.ShearLoad));

                // The needed sliding reinforcement lines appear only when the shear load fails
                // overall but has plastic capacity.
                if (!setLineLoad.ShearLoad.HasCapacity() && setLineLoad.ShearLoad.PlasticHasCapacity())
                {
                    controlString.AppendLine(printingLanguage.NeededSlidingReinforcement).AppendLine(pdfSlidingZoneToolTip.AdditionalAnchorageToolTip(setLineLoad.ShearLoad));
                }
            }

            return controlString;
        }

        private InfoType GetInfoType()
        {
            // Checked in order: the whole reaction passing gives Approved, normal capacity with a
            // shear limit below its upper limit gives Information, anything else gives Warning.
            if (setLineLoad.HasCapacity())
            {
                return InfoType.Approved;
            }

            if (setLineLoad.NormalLoad.HasCapacity() && !setLineLoad.ShearLoad.IsShearLimitUpperLimit())
            {
                return InfoType.Information;
            }

            return InfoType.Warning;
        }

        private string Capacity(bool hasCapacity)
        {
            // Maps a capacity flag to the mechanics language text for break or no break.
            if (!hasCapacity)
            {
                return mechanicsLanguage.Break;
            }

            return mechanicsLanguage.NoBreak;
        }

        private string GetElementNames(IEnumerable<Guid> elementGuids)
        {
            List<IElementDefinition<IElementMark>> elements = new List<IElementDefinition<IElementMark>>();

            foreach (Guid guid in elementGuids.ToList())
            {
                // Each GUID is looked up among the shell FEM marks; GUIDs with no matching shell
                // are dropped.
                IElementDefinition<ICoverMark> connectionElement = new List<IElementDefinition<ICoverMark>>(buildingSelector.Shells().GetFEMMarks()).FirstOrDefault(x => x.Element.Guid == guid);

                if (connectionElement != null)
                {
                    elements.Add(connectionElement);
                }
            }

            // Names are ordered by each element's minimum point, X then Y.
            List<string> sortedElements = elements.OrderBy(x => x.GetMinimumPoint2D().X).ThenBy(x => x.GetMinimumPoint2D().Y).Select(element => element.Element.Name).ToList();

            if (sortedElements.Count < 1)
            {
                return "";
            }

            // One name is returned as is; two or more give only the first and last names joined by
            // the separator, so middle elements are not shown.
            return sortedElements.Count == 1 ? sortedElements.First() : sortedElements.First() + " ̀ " + sortedElements.Last();
        }

    }
}
