/*
 * Records a page number with a rectangle's bottom and top edges. GetPosition returns the top edge
 * when the row info reports a top position, and the bottom edge otherwise.
 */
using FluentPDF.Table.Cell.RowSpan.RowInfo;
using iText.Kernel.Geom;

namespace FluentPDF.Table.Cell.RowSpan
{
    internal class CellRowPosition
    {
        public int Page { get; }

        public double Bottom { get; }

        public double Top { get; }

        public CellRowPosition(int page, Rectangle rectangle)
        {
            Page  =page;
            Bottom=rectangle.GetBottom();
            Top   =rectangle.GetTop();
        }

        public double GetPosition(IRowInfo rowInfo)
        {
            if(!rowInfo.IsTop())
            {
                return Bottom;
            }

            return Top;
        }
    }
}
