/*
 * Adds a page sized to the canvas, rather than fitting the canvas to a fixed paper size, and then
 * builds the canvas.
 */
using FluentPDF.File;

namespace WelveTia.Print.StoreyFloorPlan
{
    public class PdfFloorPlanPageScale : IPdfFloorPlans
    {
        private readonly IPdfBuilder pdfBuilder;
        
        public PdfFloorPlanPageScale(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void CreatePage()
        {
            pdfBuilder.ContinueCanvas().Scaling().ScaleAddedExceptFontSize(10);
            var pageSize = pdfBuilder.ContinueCanvas().GetCurrentCanvasSize(true);
            // The page's width and height excluding margins equal the canvas size, so the canvas
            // fits without rescaling.
            pdfBuilder.Add.Page().OtherPageSize().WidthExcludingMargin(pageSize.X).HeightExcludingMargin(pageSize.Y);
            pdfBuilder.ContinueCanvas().Build();
        }
    }
}
