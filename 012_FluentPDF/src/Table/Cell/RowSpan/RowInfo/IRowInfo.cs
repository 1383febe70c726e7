/*
 * Declares a read-only view of one row: its row index, its vertical position as a double, and
 * whether it is the top row.
 */
using FluentPDF.Table.Interface;
using iText.Kernel.Geom;
using iText.Layout.Element;

namespace FluentPDF.Table.Cell.RowSpan.RowInfo
{
    public interface IRowInfo
    {
        int GetRow();
        double GetPositionY();

        bool IsTop();
    }
}
