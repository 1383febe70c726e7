/*
 * Finds the first row on the current page from which a row-spanning cell's content starts, and its
 * Y position. It falls back to the nearest recorded row when the computed row was not recorded.
 */
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Table.Cell.RowSpan.RowInfo
{
    internal class StartRowInfo : IRowInfo
    {
        private readonly CellRowSpan cellRowSpan;
        private readonly Dictionary<int, CellRowPosition> rowPositions;
        private readonly int headerRowNumber;

        public StartRowInfo(CellRowSpan cellRowSpan, Dictionary<int, CellRowPosition> rowPositions, int headerRowNumber)
        {
            this.cellRowSpan = cellRowSpan;
            this.rowPositions = rowPositions;
            this.headerRowNumber = headerRowNumber;
        }
        
        public double GetPositionY()
        {
            // With no rows recorded, the renderer's occupied top is used.
            if (!rowPositions.Any())
            {
                return cellRowSpan.CellRowSpanRenderer.GetOccupiedAreaBBox().GetTop();
            }

            int row = GetRow();
            return rowPositions[row].GetPosition(this);

        }

        /// <summary>
        /// True when the computed start row is recorded on this page; with no rows recorded, it is
        /// also true.
        /// </summary>
        public bool IsTop()
        {
            if (!rowPositions.Any())
            {
                return true;
            }
        
            int row = StartRow();
            return rowPositions.ContainsKey(row);
        }

        public int GetRow()
        {
            int start = StartRow();
            if (!rowPositions.ContainsKey(start))
            {
                return StartRowClosestExist();
            }

            return start;
        }

        /// <summary>
        /// A continuing span (BuildRows above 0) and a cell at row 0 both start at the page's first
        /// recorded row. Otherwise the cell row is offset by the header rows, so row 3 with 2
        /// header rows gives 5.
        /// </summary>
        private int StartRow()
        {
            if (0 < cellRowSpan.BuildRows)
            {
                return rowPositions.First().Key;
            }

            if (cellRowSpan.Cell.GetRow() == 0)
            {
                return rowPositions.First().Key;
            }

            return cellRowSpan.Cell.GetRow() + headerRowNumber;
        }

        private int StartRowClosestExist()
        {
            int start = StartRow();
            if (rowPositions.ContainsKey(start))
            {
                return start;
            }
            
            // A start at or beyond the last key is moved to last - 1, then stepped down to a
            // recorded key while it stays above 0. With keys 4, 5 and 6 and a start of 9, the
            // result is 5. If nothing matches, the first key is used.
            int last = rowPositions.Last().Key;
            if (last <= start)
            {
                start = last - 1;
            }

            while (!rowPositions.ContainsKey(start) && 0 < start)
            {
                start--;
            }

            if (!rowPositions.ContainsKey(start))
            {
                return rowPositions.First().Key;
            }

            return start;
        }
    }
}
