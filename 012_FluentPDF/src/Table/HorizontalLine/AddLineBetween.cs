/*
 * Holds the final step of a line-between chain, which returns to the table builder, and a line
 * contract that takes a cell with its rectangle and header flag and, separately, builds.
 */
using FluentPDF.Common;
using FluentPDF.Table.Interface;
using iText.Kernel.Geom;
using iText.Layout.Element;

namespace FluentPDF.Table.HorizontalLine
{
    public interface IEndIndexBuilder : IFluentInterface
    {
        ITableBuilder EndIndex(int endIndex);
        ITableBuilder ToLastColumn(int indexOffset = 0);
    }

    public interface ITableLine
    {
        void SetPosition(iText.Layout.Element.Cell cell, Rectangle rectangle, bool isHeader);
        void Build();
    }
}
