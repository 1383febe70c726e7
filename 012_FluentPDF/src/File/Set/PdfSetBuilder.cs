using FluentPDF.Common;

namespace FluentPDF.File.Set
{
    internal sealed class PdfSetBuilder : IPdfSetBuilder
    {
        private readonly IPdfBuilder pdfBuilder;

        public PdfSetBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// x is in millimetres from the left margin, y in millimetres from the bottom of the page.
        /// This changes the renderer's current area directly, so later content continues from
        /// that point.
        /// </summary>
        public IPdfBuilder CursorPositionPage(double x, double y)
        {
            pdfBuilder.Document.GetRenderer().GetCurrentArea().GetBBox()
                .SetHeight((float)(y * Conversion.PointToMillimeter) - pdfBuilder.Document.GetBottomMargin())
                .SetX((float)(x * Conversion.PointToMillimeter) + pdfBuilder.Document.GetLeftMargin());

            return pdfBuilder;
        }
    }
}
