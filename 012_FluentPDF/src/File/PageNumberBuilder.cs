/*
 * Writes a "page i of N" line near the bottom of each page, even though N is unknown while pages
 * are produced. Each page event reserves an empty form XObject across the text area and records
 * its width. Pages listed in PagesToSkip get a null entry and zero width instead, so list index i
 * always belongs to page i + 1. AddNumberOfPages later fills every reserved XObject. It must run
 * after the last page's event, since the total it prints is the pageNumber left by that event.
 */
using System.Collections.Generic;
using System.Linq;

using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Languages;
using FluentPDF.Settings.Header;
using FluentPDF.Table;

using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Layout;
using iText.Layout.Element;

namespace FluentPDF.File
{
    /// <summary>
    /// This class is necessary to write number of page into pdf document
    /// </summary>
    internal sealed class PageNumberBuilder : IEventHandler
    {
        private readonly HeaderSettings headerSettings;
        private readonly IPdfBuilder pdfBuilder;
        private readonly HeaderTranslation headerTranslation;

        private IBlockElement block;
        private int pageNumber;
        private Rectangle pageSize;

        private readonly List<PdfFormXObject> placeholders = new List<PdfFormXObject>();
        private readonly List<double> pageWidths = new List<double>();

        internal PageNumberBuilder(IPdfBuilder pdfBuilder, HeaderSettings headerSettings)
        {
            this.pdfBuilder = pdfBuilder;
            this.headerSettings = headerSettings;

            headerTranslation = new HeaderTranslation(pdfBuilder);
        }

        public void HandleEvent(Event e)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)e;

            // On the first event only, ToolTips is pointed at page 1 and its size.
            if (placeholders.Count < 1)
            {
                ToolTips.PageNumber = placeholders.Count + 1;
                ToolTips.Page = docEvent.GetDocument().GetPage(ToolTips.PageNumber);

                Rectangle tempP = ToolTips.Page.GetPageSize();
                ToolTips.PageSize = new PdfPoint(tempP.GetWidth(), tempP.GetHeight());
            }

            // The number of events handled so far plus one; the third event gives 3.
            pageNumber = placeholders.Count + 1;

            if (headerSettings.IsThisPageHeaderSkipped
                && headerSettings.PagesToSkip.Any(
                    pageNumberToSkip => pageNumberToSkip == pageNumber))
            {
                pageWidths.Add(0);
                placeholders.Add(null);
                return;
            }

            PdfPage page = docEvent.GetPage();
            PdfCanvas pdfCanvas = new PdfCanvas(
                page.GetLastContentStream(),
                page.GetResources(),
                docEvent.GetDocument());
            pageSize = page.GetPageSize();
            AddPageOf(pdfCanvas);
        }

        public void AddNumberOfPages()
        {
            PdfDocument pdfDocument = pdfBuilder.Document.GetPdfDocument();
            for (int i = 0; i < placeholders.Count; i++)
            {
                if (placeholders[i] != null)
                {
                    iText.Layout.Canvas canvas = new iText.Layout.Canvas(placeholders[i], pdfDocument);

                    // The text is the translated page word, i + 1, the translated "of" word, then
                    // pageNumber; with three pages, the second placeholder gets page 2 of 3, set
                    // bold and right-aligned.
                    block = new CanvasBuilder(pdfBuilder).CanvasLocation.HereAt(0)
                        .AddText()
                        .InsertionPoint(0, 0)
                        .Append(headerTranslation.GetPage() + " " + (i + 1) + " " + headerTranslation.GetOf() + " ")
                        .Append(pageNumber)
                        .TextAlignment(HorizontalAlignment.Right)
                        .TextStyle.Bold()
                        .Return()
                        .Build()
                        .AddShape()
                        .MoveTo(-pageWidths[i], -6)
                        .Set()
                        .Build()
                        .ToBlockElement();
                    canvas.Add(block);
                }
            }
        }

        private void AddPageOf(PdfCanvas pdfCanvas)
        {
            // x is the right margin edge in points. The placeholder spans from the left margin to
            // x and is 6 mm tall; a 595 pt page with 36 pt margins gives a width of 523 pt.
            float x = pageSize.GetWidth() - pdfBuilder.Document.GetRightMargin();
            PdfFormXObject placeholder =
                new PdfFormXObject(
                    new Rectangle(pdfBuilder.Document.GetLeftMargin(), 0, x - pdfBuilder.Document.GetLeftMargin(),
                        6 * Conversion.PointToMillimeterFloat));
            placeholders.Add(placeholder);
            // The width is stored in millimetres for the MoveTo in AddNumberOfPages.
            pageWidths.Add((x - pdfBuilder.Document.GetLeftMargin()) / Conversion.PointToMillimeterFloat);
            // Drawn at the left margin, 40 units above the page bottom in PDF user space. The
            // XObject stays empty until the total is known.
            pdfCanvas.AddXObjectAt(placeholder, pdfBuilder.Document.GetLeftMargin(), 40);
        }
    }
}
