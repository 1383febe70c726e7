/*
 * Adds pages to the document in several ways: a plain next-page break, a named paper size in a
 * chosen orientation, a custom width and height, or a best-fit page. Width stores the page width
 * and Height completes the page, so Width must come first. If no document exists yet, Height
 * creates it at that size. Otherwise it inserts a sized page break and makes that size the
 * default. The orientation methods translate a paper size into Width and Height calls.
 */
using System;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.File;
using FluentPDF.Text.Sections;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout.Properties;
using Enum = FluentPDF.Enum;

namespace FluentPDF.Breaking.NewPage
{
    internal sealed class NewPageBuilder : INewPageBuilder, IOrientationBestFitBuilder<IPdfBuilder>,
        INewPageWidthBuilder<INewPageHeightBuilder<IPdfBuilder>>, INewPageHeightBuilder<IPdfBuilder>
    {
        private readonly iTextBuilder pdfBuilder;
        /// <summary>
        /// Set by NewPage(PaperSize) and read by IsLandScape and IsPortrait, so one of those must
        /// follow it.
        /// </summary>
        private Enum.PaperSize paperSize;
        /// <summary>
        /// Held between the Width and Height calls, since only Height creates the page.
        /// </summary>
        private float pageWidth;
        private float pageHeight;
        /// <summary>
        /// The margins are read from the document when the builder is created and reused for the
        /// margin-adjusted sizes.
        /// </summary>
        private readonly DocumentMargin margins;

        internal NewPageBuilder(iTextBuilder pdfBuilder)
        {
            margins = new DocumentMargin(pdfBuilder.Document);
            this.pdfBuilder = pdfBuilder;
        }

        public IPdfBuilder NewPage()
        {
            // No size is given, so the new page takes whatever size the document uses by default.
            pdfBuilder.Document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
            return pdfBuilder;
        }

        public IOrientationBestFitBuilder<IPdfBuilder> NewPage(Enum.PaperSize inputPaperSize)
        {
            paperSize = inputPaperSize;
            return this;
        }

        public INewPageWidthBuilder<INewPageHeightBuilder<IPdfBuilder>> OtherPageSize()
        {
            return this;
        }

        public IWidthBuilder<IHeightBuilder<BestFit.IBestFitPage>> NewBestFitPage()
        {
            return new BestFit.BestFitPage(pdfBuilder);
        }

        /// <summary>
        /// Landscape uses the last entry as width and the first as height. For example, [210, 297]
        /// gives a 297 by 210 page.
        /// </summary>
        public IPdfBuilder IsLandScape()
        {
            var pageSize = Conversion.GetPaperSize(paperSize);
            Width(pageSize.Last());
            Height(pageSize.First());
            return pdfBuilder;
        }

        public IPdfBuilder IsPortrait()
        {
            var pageSize = Conversion.GetPaperSize(paperSize);
            Width(pageSize.First());
            Height(pageSize.Last());
            return pdfBuilder;
        }

        /// <summary>
        /// Margins are added before comparing, and landscape is chosen only when the total height
        /// is below the total width. The paper size comes from an earlier NewPage(PaperSize) call.
        /// </summary>
        public IPdfBuilder BestFitOrientation(double contentWidth, double contentHeight)
        {
            var pgWidth = contentWidth + margins.GetLeftMargin() +
                                 margins.GetRightMargin();
            var pgHeight = contentHeight + margins.GetTopMargin() +
                                  margins.GetBottomMargin();
            if (pgHeight < pgWidth)
            {
                return IsLandScape();
            }

            return IsPortrait();
        }

        public INewPageHeightBuilder<IPdfBuilder> Width(double width)
        {
            // The width never drops below A4's first entry. For example, a requested 100 smaller
            // than that entry yields the A4 width. Height has no such floor.
            pageWidth = (float) Math.Max(Conversion.GetPaperSize(Enum.PaperSize.A4)[0], width) *
                        Conversion.PointToMillimeterFloat;
            return this;
        }

        public INewPageHeightBuilder<IPdfBuilder> WidthExcludingMargin(double width)
        {
            Width(width + margins.GetLeftMargin() + margins.GetRightMargin());
            return this;
        }

        public IPdfBuilder Height(double height)
        {
            pageHeight = ((float) height) * (Conversion.PointToMillimeterFloat);
            // On the very first page there is no document to break, so the document is created at
            // this size instead.
            if (pdfBuilder.Document == null) return BeginDocument();
            pdfBuilder.Document.Add(new AreaBreak(new PageSize(pageWidth, pageHeight)));
            // Setting the default as well keeps pages added automatically by overflow at the same
            // size as this one.
            pdfBuilder.PdfDocument.SetDefaultPageSize(new PageSize(pageWidth, pageHeight));
            return pdfBuilder;
        }

        /// <summary>
        /// Adds the top and bottom margins and defers to Height, which adds the page.
        /// </summary>
        public IPdfBuilder HeightExcludingMargin(double height)
        {
            Height(height + margins.GetTopMargin() + margins.GetBottomMargin());
            return pdfBuilder;
        }

        /// <summary>
        /// Sets up a new document: margins converted with PointToMillimeterFloat, regular 12-point
        /// font, reset bookmarks, and the header handler registered for every inserted page.
        /// </summary>
        private IPdfBuilder BeginDocument()
        {
            pdfBuilder.Document = new DocumentActionAdd(pdfBuilder.PdfDocument, new PageSize(pageWidth, pageHeight));
            pdfBuilder.Document.SetMargins(margins.GetTopMargin() * Conversion.PointToMillimeterFloat,
                margins.GetRightMargin() * Conversion.PointToMillimeterFloat,
                margins.GetBottomMargin() * Conversion.PointToMillimeterFloat,
                margins.GetLeftMargin() * Conversion.PointToMillimeterFloat);
            pdfBuilder.Document.SetFont(Fonts.Regular).SetFontSize(12);
            Sections.ResetBookMark(pdfBuilder);
            pdfBuilder.PdfDocument.AddEventHandler(PdfDocumentEvent.INSERT_PAGE, pdfBuilder.HeaderEndBuilder);
            // A one-space paragraph is written with the cursor at (0, 0), and the earlier Y
            // position is restored afterwards so callers keep their vertical place on the page.
            var originalYCursorPos = pdfBuilder.Get.YCursorPositionPage();
            pdfBuilder.Set.CursorPositionPage(0, 0);
            pdfBuilder.Document.Add(new Paragraph(" "));
            pdfBuilder.Set.CursorPositionPage(0, originalYCursorPos);
            return pdfBuilder;
        }
    }
}
