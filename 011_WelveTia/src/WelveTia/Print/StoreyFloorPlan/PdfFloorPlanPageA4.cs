/*
 * Lays out an A4 floor-plan page. It scales added canvas content except font size with the
 * argument 10, reads the canvas size, and passes that size to the drawing page. It then fits the
 * canvas into the paper area that is left and builds it.
 */
using FluentPDF.Common;
using FluentPDF.File;
using WelveTia.Print.Page;

namespace WelveTia.Print.StoreyFloorPlan
{
    public class PdfFloorPlanPageA4 : IPdfFloorPlans
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly AddDrawingPdfPage addDrawingPdfPage;

        public PdfFloorPlanPageA4(IPdfBuilder pdfBuilder, AddDrawingPdfPage addDrawingPdfPage)
        {
            this.pdfBuilder = pdfBuilder;
            this.addDrawingPdfPage = addDrawingPdfPage;
        }

        public void CreatePage()
        {
            // The scaling is set before the size is read, so the size passed on reflects it.
            pdfBuilder.ContinueCanvas().Scaling().ScaleAddedExceptFontSize(10);
            var pageSize = pdfBuilder.ContinueCanvas().GetCurrentCanvasSize(true);
            addDrawingPdfPage.CreatePage(pageSize.GetX(), pageSize.GetY());
            PdfPoint remainingArea = pdfBuilder.Get.GetRemainingEffectivePaperArea();
            // A maximum scale of 1 lets the canvas shrink to fit the remaining area but never
            // enlarges it.
            pdfBuilder.ContinueCanvas().Scaling().ScaleToSizeAtBuild(remainingArea.GetX(), remainingArea.GetY())
                .MaximumScaleSize(1).Build();
            pdfBuilder.ContinueCanvas().Build();
        }
    }
}
