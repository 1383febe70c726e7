/*
 * On each page event where a watermark image is set, draws that image rotated to the page diagonal
 * across the whole page. The image is first laid out centred on a page-sized canvas and stored
 * under a new GUID name. It is then read back and added to the page at full page size.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;

using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Colorspace;
using iText.Kernel.Pdf.Xobject;
using iText.Layout;

namespace FluentPDF.File
{
    internal sealed class WatermarkBuilder : IEventHandler
    {
        private readonly IPdfBuilder pdfBuilder;

        internal WatermarkBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void HandleEvent(Event e)
        {
            if (pdfBuilder.Settings.Watermark.GetWatermarkReference() == "")
            {
                return;
            }

            PdfDocumentEvent docEvent = (PdfDocumentEvent)e;

            PdfPage page = docEvent.GetPage();
            Rectangle pageSize = page.GetPageSize();

            PdfCanvas pdfCanvasBackground = new PdfCanvas(
                page.GetLastContentStream(),
                page.GetResources(),
                docEvent.GetDocument());


            // Starting at 0 with nothing taken from the width, the rectangle covers the whole
            // page.
            Rectangle bRect = new Rectangle((float)(0 * Conversion.PointToMillimeter), 0,
                (float)(pageSize.GetWidth() - 0 * Conversion.PointToMillimeter), pageSize.GetHeight());
            iText.Layout.Canvas canvasBMp = new iText.Layout.Canvas(pdfCanvasBackground, bRect);

            // The angle follows the page diagonal, and the watermark width is 80 % of the diagonal
            // in millimetres. A 210 by 297 mm page has a diagonal of about 363.7 mm, giving a
            // width of about 291 mm.
            double angle = new PdfPoint(pageSize.GetWidth(), pageSize.GetHeight()).GetAngle();
            double wmWidth = new PdfPoint(bRect.GetWidth(), bRect.GetHeight()).VectorLength()
                             / Conversion.PointToMillimeter * 0.8;

            // A new GUID per page gives each stored composite its own name. The line drawn below,
            // from the origin to the far page corner, makes the composite span the full page width
            // and height before it is stored.
            string path = System.Guid.NewGuid().ToString();

            //Creates image bigger image with rotated image in middle
            new CanvasBuilder(pdfBuilder).CanvasLocation.HereAt(0).AddContent()
                .InsertionPoint(pageSize.GetWidth() / 2 / Conversion.PointToMillimeter,
                    pageSize.GetHeight() / 2 / Conversion.PointToMillimeter)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Add(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(pdfBuilder.Settings.Watermark.GetWatermarkReference())
                    .Width(wmWidth)
                    .Rotate(angle)
                    .Build()).Build()
                .AddShape()
                .MoveTo(0, 0).LineTo(pageSize.GetWidth() / Conversion.PointToMillimeter,
                    pageSize.GetHeight() / Conversion.PointToMillimeter)
                .Build()
                .StoreAsImage(path);

            //Adds background image
            canvasBMp.Add(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(path)
                .Height(pageSize.GetHeight() / Conversion.PointToMillimeter)
                .Width(pageSize.GetWidth() / Conversion.PointToMillimeter)
                .Build()
                .Build());
        }
    }
}
