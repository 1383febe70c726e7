/*
 * Prints the two edge-connection reaction tables in a fixed order: shear reactions parallel to the
 * axis through PdfShearReactionTable, then combined normal and shear reactions through
 * CombinedNormalAndShearLoadTable. Each table follows a subsection heading from TableHeader. A
 * table and its heading are both skipped when the building has no reactions of that kind. The
 * optional layer names route each heading and its table to a PDF layer.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.Mark;
using Domain.Rotation2D.Reactions;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Tables.EdgeConnections.ToolTip;
using WelveTia.Print.Tables.Loads.LineLoads;
using ExtensionMethods = Common.ExtensionMethods.ExtensionMethods;

namespace WelveTia.Print.Tables.EdgeConnections
{
    public class PdfReactionTables
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfShearReactionTable pdfShearReactionTable;
        private readonly CombinedNormalAndShearLoadTable combinedNormalAndShearLoadTable;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public PdfReactionTables(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PdfShearReactionTable pdfShearReactionTable, CombinedNormalAndShearLoadTable combinedNormalAndShearLoadTable)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfShearReactionTable = pdfShearReactionTable;
            this.combinedNormalAndShearLoadTable = combinedNormalAndShearLoadTable;
        }

        public void Create(string parallelToAxisLayerName = "", string loadNormalToAxisLayerName = "")
        {
            // Both reaction lists are read from the building selector and materialised with
            // ToList, so the empty checks and table builders see the same collection.
            CreateTableLoadsParallelToAxis(buildingSelector.GetReactions.GetShearEdgeConnectionReactions().ToList(), parallelToAxisLayerName);
            CreateTableLoadsNormalToAxis(buildingSelector.GetReactions.GetNormalAndShearEdgeConnectionReaction().ToList(), loadNormalToAxisLayerName);
        }

        private void CreateTableLoadsParallelToAxis(IReadOnlyCollection<ReactionShearLoad2D> lineLoads, string layerName)
        {
            // Returning here also suppresses the heading, so no empty section is printed.
            if (!lineLoads.Any())
            {
                return;
            }

            // Heading text is the shear load term with its first letter upper-cased.
            TableHeader(global::Common.ExtensionMethods.ExtensionMethods.UppercaseFirst(mechanicsLanguage.ShearLoad), layerName);
            pdfShearReactionTable.Create(lineLoads, layerName);
        }

        private void CreateTableLoadsNormalToAxis(IReadOnlyCollection<ReactionSegment2D> lineLoads, string layerName)
        {
            if (!lineLoads.Any())
            {
                return;
            }

            TableHeader(printingLanguage.CombinedNormalAndShearForce, layerName);
            combinedNormalAndShearLoadTable.Create(lineLoads.ToList(), layerName);
        }

        private void TableHeader(string content, string layerName)
        {
            // In A4 output the page break and canvas reset happen before the heading; full-size
            // output places the heading directly.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                // A new landscape page is started when less than 50 of vertical paper area remain,
                // keeping the heading off the bottom edge.
                if (pdfBuilder.Get.GetRemainingEffectivePaperArea().Y < 50)
                {
                    pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A0).IsLandScape();
                }

                pdfBuilder.Add.Canvas().HereAt(0).AddShape().MoveTo(0, 0).Build();
            }

            // The heading is offset (0, -10) from the last element, anchored at its top-left
            // corner, put on the given layer and printed without a section number; null content
            // prints as an empty heading.
            pdfBuilder.ContinueCanvas().AddSection().SectionType(FluentPDF.Enum.SectionType.SubSection).InsertionPoint().RelativeToLast().Offset(0, -10).RectanglePosition(LocationRectangle.LeftTop).Append(content ?? "")
                .VerticalAlignment(VerticalAlignment.Top).AddToLayer(layerName).RemoveSectionNumber(true).Build();
        }
    }
}
