/*
 * Finds the last row on the current page that the remaining part of a row-spanning cell reaches,
 * and its Y position, from the shared row position dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Table.Cell.RowSpan.RowInfo
{
    internal class EndRowInfo : IRowInfo
    {
        private readonly CellRowSpan cellRowSpan;
        private readonly Dictionary<int, CellRowPosition> rowPositions;

        public EndRowInfo(CellRowSpan cellRowSpan, Dictionary<int, CellRowPosition> rowPositions)
        {
            this.cellRowSpan = cellRowSpan;
            this.rowPositions = rowPositions;
        }

        public double GetPositionY()
        {
            // With no rows recorded on this page, the renderer's occupied bottom is used.
            if (!rowPositions.Any())
            {
                return cellRowSpan.CellRowSpanRenderer.GetOccupiedAreaBBox().GetBottom();
            }

            int row = GetRow();
            return rowPositions[row].GetPosition(this);

        }

        public bool IsTop()
        {
            if (!rowPositions.Any())
            {
                return false;
            }

            // True when the page's last recorded row reaches the row where the span ends, meaning
            // the span finishes on this page.
            return rowPositions.Keys.Last() >= cellRowSpan.Start.GetRow() + cellRowSpan.GetRemaining();
        }

        public int GetRow()
        {
            // The target is the start row plus the remaining rows. If the page ends earlier, the
            // span goes on to the next page and the last key is used. Otherwise the search moves
            // down to the next recorded key: start 2 and remaining 3 give 5, and keys lacking 5
            // but holding 6 give 6. At least one key must exist, because Last throws on an empty
            // collection.
            int end = cellRowSpan.Start.GetRow() + cellRowSpan.GetRemaining();
            int last = rowPositions.Keys.Last();
            if (last < end)
            {
                return last;
            }
            
            while (!rowPositions.ContainsKey(end))
            {
                end++;
            }

            return end;
        }
    }
}
