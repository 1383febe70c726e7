/*
 * Tracks where a canvas sits on the page and hands control back to the canvas builder after each
 * fluent step. RelativeToPage and HereAt set a base point, RectanglePosition and its shortcuts
 * pick the anchor corner, and Translate shifts the point. Set adds the left margin and the current
 * vertical cursor only for a HereAt placement, and GetRelativePointToPageInPoints reads out a
 * scaled copy.
 */
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Canvas.Shape
{
    internal class CanvasLocation : ICanvasNewPosition
    {
        private bool hereAt = false;
        internal LocationRectangle LocationRectangle;
        private PdfPoint relativePointToPage;
        private readonly IPdfBuilder pdfBuilder;
        private readonly CanvasBuilder canvasBuilder;

        internal CanvasLocation(IPdfBuilder pdfBuilder, CanvasBuilder canvasBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.canvasBuilder = canvasBuilder;
        }

        public IRelativeTo<ICanvasBuilderFacade> RelativeToPage(double x, double y)
        {
            // Clears any earlier HereAt, so Set no longer adds the margin and cursor to this
            // explicit point.
            hereAt = false;
            relativePointToPage = new PdfPoint(x, y);

            return this;
        }

        public ICanvasBuilderFacade HereAt(double x)
        {
            LocationRectangle = LocationRectangle.LeftTop;
            hereAt = true;
            relativePointToPage = new PdfPoint(x, 0);

            return canvasBuilder;
        }

        public ICanvasBuilderFacade RectanglePosition(LocationRectangle rectangle)
        {
            LocationRectangle = rectangle;

            return canvasBuilder;
        }

        public ICanvasBuilderFacade LeftBottom()
        {
            return RectanglePosition(LocationRectangle.LeftBottom);
        }

        public ICanvasBuilderFacade LeftTop()
        {
            return RectanglePosition(LocationRectangle.LeftTop);
        }

        public ICanvasBuilderFacade LeftCenter()
        {
            return RectanglePosition(LocationRectangle.LeftMiddle);
        }

        public void Set()
        {
            if (!hereAt)
            {
                return;
            }

            // The margin is divided by PointToMillimeter because reading the point multiplies by
            // it again, so the margin comes out at its own value while the cursor Y is scaled.
            // Each call adds the offsets again.
            relativePointToPage.Add(pdfBuilder.Document.GetLeftMargin() / Conversion.PointToMillimeter, pdfBuilder.Get.YCursorPositionPage());
        }

        public ICanvasBuilderFacade Translate(double x, double y)
        {
            relativePointToPage.Add(new PdfPoint(x, y));

            return canvasBuilder;
        }

        public PdfPoint GetRelativePointToPageInPoints()
        {
            return relativePointToPage.DeepCopy().Scale(Conversion.PointToMillimeter);
        }
    }
}
