/*
 * Adds a PDF page sized around the content, with content X as width and Y as height. The
 * configured drawing paper size is given as the largest allowed size. Unlike the other page kinds,
 * it reads no orientation setting.
 */
using Common.Geometry;
using FluentPDF.File;

namespace WelveTia.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class BestFittedPage : IDrawingPaperSize
    {
        private readonly IPdfBuilder _pdfBuilder;
        private readonly PdfPaperSizeConverter _paperSizeConverter;

        public BestFittedPage(
            IPdfBuilder pdfBuilder,
            PdfPaperSizeConverter paperSizeConverter)
        {
            _pdfBuilder = pdfBuilder;
            _paperSizeConverter = paperSizeConverter;
        }

        public void AddPage(Point2D contentSize)
        {
            _pdfBuilder.Add.Page()
                .NewBestFitPage()
                .Width(contentSize.X)
                .Height(contentSize.Y)
                .SetMaximumPaperSize(_paperSizeConverter.GetPdfDrawingPaperSize())
                .AddPage();
        }
    }
}
