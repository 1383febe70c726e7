/*
 * Writes an information section for the building's shells into the PDF: a subsection heading,
 * storey geometry, an element information caption and a shell information table, followed by the
 * edge connection table of contents. Nothing is written when the shell selection yields no FEM
 * marks. Placement depends on the print format: full-size output draws everything on the current
 * canvas, while A4 closes the canvas and continues the table in page flow beneath it.
 * ColumnBuilder supplies a table builder placed for each format, and a context object carries the
 * shell guids, the format and the x origin to the table.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Content.Section;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table.Layer;
using FluentPDF.Text.Regular;
using PREFAB.Print.Tables.EdgeConnections;
using PREFAB.Print.Tables.ShellInformation;
using WelveTia.Print.StoreyInformation.Text;

namespace WelveTia.Print.Tables.ShellInformation
{
    public class PdfShellInformation
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfShellInformationTable pdfShellInformationTable;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfStoreyGeometry pdfStoreyGeometry;
        private readonly PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent;
        
        public PdfShellInformation(IPdfBuilder pdfBuilder, PdfShellInformationTable pdfShellInformationTable, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, PdfStoreyGeometry pdfStoreyGeometry, PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfShellInformationTable = pdfShellInformationTable;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfStoreyGeometry = pdfStoreyGeometry;
            this.pdfEdgeConnectionsTableOfContent = pdfEdgeConnectionsTableOfContent;
        }

        public void CreateWeightInformation()
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            // Materialised once, so the emptiness check and the guid projection read the same
            // list.
            var elements = buildingSelector.Shells().GetFEMMarks().ToList();
            if (!elements.Any()) return;
            
            // The heading has no section number or bookmark. Full-size positions it relative to
            // the canvas, 200 units to the left; A4 positions it after the last item.
            var insertionPoint = pdfBuilder.ContinueCanvas().AddSection().SectionType(FluentPDF.Enum.SectionType.SubSection)
                .InsertionPoint();
            (printFormat == PrintFormat.FullSizeFormat ? insertionPoint.RelativeToCanvas().Offset(-200, 0) : insertionPoint.RelativeToLast())
                .RectanglePosition(LocationRectangle.LeftBottom).Append(defaultLanguage.Informations.UppercaseFirst()).RemoveSectionNumberAndBookmark()
                .VerticalAlignment(VerticalAlignment.Top).Build();

            pdfStoreyGeometry.CreateGeometryInformation();
            
            pdfBuilder.ContinueCanvas().AddText()
                .InsertionPoint().RelativeToLast().Offset(0, -4)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append($"{elementTypesLanguage.Element} {defaultLanguage.Informations}")
                .VerticalAlignment(VerticalAlignment.Top).Build();
            
            // ShellGuids is a deferred projection over elements, and the x offset is the minimum X
            // of the building's 2D bounding box. ColumnBuilder runs here, before the A4 branch
            // closes the canvas.
            var context = new ShellInformationTableContext()
            {
                PrintFormat = printFormat,
                OrigoOffsetXDirection = buildingSelector.Location.Get.BoundingBox2D().MinimumPoint.X,
                ShellGuids = elements.Select(x => x.Element.Guid),
                TableBuilder = ColumnBuilder(),
            };

            switch (printFormat)
            {
                case PrintFormat.FullSizeFormat:
                    pdfShellInformationTable.SetAlignment(HorizontalAlignment.Center).Build(context);
                    pdfEdgeConnectionsTableOfContent.Create();
                    break;
                
                case PrintFormat.A4Format:
                    // Y must be computed before Build closes the canvas. Cursor Y minus canvas
                    // height minus 4 gives a point just below it: a cursor at 500 and a height of
                    // 120 give 376.
                    var currentSize = pdfBuilder.ContinueCanvas().GetCurrentCanvasSize();
                    double YPosCurrentCanvas = pdfBuilder.Get.YCursorPositionPage() - currentSize.Y - 4;
                    pdfBuilder.ContinueCanvas().Build();
                    pdfBuilder.Set.CursorPositionPage(0, YPosCurrentCanvas);
                    pdfShellInformationTable.SetAlignment(HorizontalAlignment.Center).AddToDocumentHere(context);
                    pdfEdgeConnectionsTableOfContent.Create();
                    break;
                
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a table builder that still needs its columns. Full-size anchors it 4 units below
        /// the last canvas item, A4 adds it to the page flow, and other formats throw.
        /// </summary>
        private IColumnAddLayerBuilder ColumnBuilder()
        {
            IColumnAddLayerBuilder tableBuilder;
            switch (unitOfWork.PrintSettingsRepository.GetPrintFormat())
            {
                case PrintFormat.FullSizeFormat:
                    tableBuilder = pdfBuilder.ContinueCanvas().AddTable().InsertionPoint().RelativeToLast().Offset(0, -4)
                        .RectanglePosition(LocationRectangle.LeftTop);
                    break;
                case PrintFormat.A4Format:
                    tableBuilder = pdfBuilder.Add.Table();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return tableBuilder;
        }
    }
}
