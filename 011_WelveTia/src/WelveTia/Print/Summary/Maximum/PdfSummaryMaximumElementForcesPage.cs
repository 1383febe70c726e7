/*
 * Produces one full-size page showing the elevation of the current plane with its maximum element
 * forces, under a subsection heading that can be referenced. Create first records an iteration in
 * the print time estimation, then returns unless the print format is full size. Otherwise it draws
 * the plane, adds the heading through ContinueCanvas, measures the canvas, opens a page of exactly
 * that size and builds the canvas last. The visibility flags live in one readonly field shared by
 * every call.
 */
using Domain.DataTransferObject.Enums;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content.Section;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using FluentPDF.File;
using FluentPDF.Text.Sections;
using WelveTia.Print.Drawing.Elevation;
using WelveTia.Print.Drawing.Elevation.Maximum;
using WelveTia.Print.Dialog;
using WelveTia.Print.Tables;
using System.Linq;
using Common.ExtensionMethods;
using Domain.Language.Printing;
using Domain.Services;
using FluentPDF.Breaking.NewPage;

namespace WelveTia.Print.Summary.Maximum
{
    public class PdfSummaryMaximumElementForcesPage
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IPrintTimeEstimation printTimeEstimation;

        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly PdfCanvasMaximumElevation pdfCanvasMaximumElevation;

        private readonly ShowObjects visibleObjects =
            new ShowObjects
            {
                ShellsIsDrawn = true,
                ElementNameIsShown = true,
                DimensionLinesIsDrawn = true,
                BarsOnPlaneIsDrawn = true,
                BarsIntersectingPlaneIsDrawn = true,
                RebarAnchorageIsDrawn = true,
                StoreysIsDrawn = true,
                GridLinesIsDrawn = true,
                CoordinateSystem = true
            };

        public PdfSummaryMaximumElementForcesPage(
            IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder,
            IPrintTimeEstimation printTimeEstimation,
            PdfCanvasMaximumElevation pdfCanvasMaximumElevation)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfCanvasMaximumElevation = pdfCanvasMaximumElevation;
        }

        public void Create()
        {
            // Called before the format check, so the iteration is recorded even when no page is
            // produced.
            printTimeEstimation.ElevationMaximum().StartIteration();

            // Every format other than full size ends here without output.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() != PrintFormat.FullSizeFormat)
            {
                return;
            }

            var canvas = CreateCanvas();
            // The heading is written after the plane is drawn and before the canvas is measured.
            Header();

            // The canvas width and height become the page size excluding margins, so the page
            // matches the drawing. The canvas is built only after that page exists.
            var canvasSizes = canvas.GetCurrentCanvasSize(true);
            pdfBuilder.Add
                .Page()
                .OtherPageSize()
                .WidthExcludingMargin(canvasSizes.X)
                .HeightExcludingMargin(canvasSizes.Y);

            canvas.Build();
        }

        /// <summary>
        /// Centered on a point 10 units from the canvas reference. Its reference key is "Max"
        /// followed by the plane reference.
        /// </summary>
        private void Header()
        {
            pdfBuilder.ContinueCanvas()
                .AddSection()
                .SectionType(SectionType.SubSection)
                .InsertionPoint()
                .RelativeToCanvas()
                .Offset(0, 10)
                .RectanglePosition(LocationRectangle.Center)
                .Append(printingLanguage.MaximumLoadCombinationType.UppercaseFirst())
                .ReferenceForThis("Max" + buildingSelector.Reference.Plane())
                .Build();
        }

        /// <summary>
        /// CreateStoreyCanvas runs before CreatePlane. The facade that CreatePlane returns is the
        /// canvas Create measures and builds.
        /// </summary>
        private ICanvasBuilderFacade CreateCanvas()
        {
            pdfCanvasMaximumElevation.CreateStoreyCanvas();
            return pdfCanvasMaximumElevation.CreatePlane(buildingSelector, visibleObjects);
        }
    }
}
