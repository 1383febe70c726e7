using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Table;

namespace FluentPDF.File.Get
{
    public interface IPdfGetBuilder : IFluentInterface
    {
        /// <summary>
        /// Returns only the Y part of the cursor; CursorPositionPage in the set builder writes both
        /// X and Y.
        /// </summary>
        double YCursorPositionPage();

        string Path();

        bool IsClosed();

        /// <summary>
        /// Retrieve the standard table with company Information
        /// </summary>
        /// <returns></returns>
        ITableBuilder CompanyInformationTable();

        ITableBuilder FileInformationTable();

        /// <summary>
        /// Returns the size of the page.
        /// </summary>
        /// <returns></returns>
        PdfPoint GetPageSize();

        /// <summary>
        /// Get the page size of the page without taking account of the current document effective area.
        /// Use <see cref="GetRemainingEffectivePaperArea">GetRemainingEffectivePaperArea</see> to get
        /// how much of the page is available taken into account the current x cursor position and y cursor point position.
        /// </summary>
        /// <returns></returns>
        PdfPoint GetPageEffectiveArea();

        /// <summary>
        /// Get the remaining page size available in the current page starting from current x cursor position and y cursor point position.
        /// </summary>
        /// <returns></returns>
        PdfPoint GetRemainingEffectivePaperArea();

        /// <summary>
        /// Get the Paper Size from two dimensions.
        /// </summary>
        PaperSize PaperSizeFromSizes(double size1, double size2);

        string BookMarkTreeLocation();
    }
}
