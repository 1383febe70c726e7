/*
 * Reads the state of the document being written: the cursor height and remaining area from the
 * layout renderer's current area, the page size held in ToolTips, the output path and whether the
 * document is closed. Lengths from the renderer go from points to millimetres by dividing by
 * Conversion.PointToMillimeter, except in GetPageEffectiveArea, which returns points. It also
 * builds the predefined company and file information tables and picks a paper size from two
 * lengths.
 */
using System.Collections.Generic;

using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Predefined;
using FluentPDF.Table;
using FluentPDF.Text.Sections;

using iText.Kernel.Geom;

namespace FluentPDF.File.Get
{
    internal sealed class PdfGetBuilder : IPdfGetBuilder
    {
        private readonly iTextBuilder pdfBuilder;

        public PdfGetBuilder(iTextBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public double YCursorPositionPage()
        {
            // The remaining height of the current area plus the bottom margin gives the cursor's
            // height above the page bottom. For example, 700 pt left with a 36 pt margin gives 736
            // pt, which is then converted to millimetres.
            return (pdfBuilder.Document.GetRenderer().GetCurrentArea().GetBBox().GetHeight()
                    + pdfBuilder.Document.GetBottomMargin()) / Conversion.PointToMillimeter;
        }

        public string Path()
        {
            return pdfBuilder.PdfPath;
        }

        public bool IsClosed()
        {
            // Close() sets PdfDocument to null, so both a closed builder and one whose Path() has
            // not run count as closed.
            if (pdfBuilder.PdfDocument == null)
            {
                return true;
            }

            return pdfBuilder.PdfDocument.IsClosed();
        }

        public ITableBuilder CompanyInformationTable()
        {
            return new CompanyInformation(pdfBuilder).Create();
        }

        public ITableBuilder FileInformationTable()
        {
            return new FileInformation(pdfBuilder).Create();
        }

        public PdfPoint GetPageSize()
        {
            return ToolTips.PageSize.DeepCopy();
        }

        public PdfPoint GetPageEffectiveArea()
        {
            PdfPoint pageSize = GetPageSize();
            Rectangle pageOut =
                pdfBuilder.Document.GetPageEffectiveArea(new PageSize((float)pageSize.GetX(), (float)pageSize.GetY()));
            return new PdfPoint(pageOut.GetWidth(), pageOut.GetHeight());
        }

        public PdfPoint GetRemainingEffectivePaperArea()
        {
            float remainingHeight = pdfBuilder.Document.GetRenderer().GetCurrentArea().GetBBox().GetHeight();
            PageSize pageSize = new PageSize(pdfBuilder.Document.GetPdfDocument().GetLastPage().GetPageSize());
            return new PdfPoint(pdfBuilder.Document.GetPageEffectiveArea(pageSize).GetWidth() /
                                Conversion.PointToMillimeter,
                remainingHeight / Conversion.PointToMillimeter);
        }

        public PaperSize PaperSizeFromSizes(double size1, double size2)
        {
            double minSize = System.Math.Min(size1, size2);
            double maxSize = System.Math.Max(size1, size2);


            // Enum values are tried in declaration order, and the first whose two listed sizes are
            // both reached by the given lengths wins; A0 is returned when none fit.
            foreach (PaperSize ps in System.Enum.GetValues(typeof(PaperSize)))
            {
                List<double> sizes = Conversion.GetPaperSize(ps);
                if (minSize >= sizes[0] && maxSize >= sizes[1])
                {
                    return ps;
                }
            }

            return PaperSize.A0;
        }

        public string BookMarkTreeLocation()
        {
            return Sections.BookMarkTreeLocation();
        }
    }
}
