/*
 * Keeps the pending row-spanning cells and the per-page row positions for one table builder.
 * AddCellWithRowSpan walks the pending spans. Spans registered on an earlier page are merged with
 * their other entries for the same cell and removed. The others have their renderer add the cell
 * and are dropped once fully built. Finally the row positions are cleared and the current page is
 * recorded as the table page.
 */
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Table.Cell.RowSpan
{
    internal class RowSpanInformation
    {
        private readonly TableBuilder tableBuilder;

        public List<CellRowSpan> RowSpans { get; } = new List<CellRowSpan>();
        public Dictionary<int, CellRowPosition> RowPositions { get; } = new Dictionary<int, CellRowPosition>();

        public RowSpanInformation(TableBuilder tableBuilder)
        {
            this.tableBuilder = tableBuilder;
        }

        public void StartTableNewPage()
        {
            tableBuilder.TablePageCurrent = FluentPDF.Action.ToolTip.ToolTips.PageNumber;
            RowPositions.Clear();
        }
        
        public void AddCellWithRowSpan()
        {
            // With nothing pending and no rows recorded, it returns without resetting for the new
            // page.
            if (RowSpans.Count < 1 && RowPositions.Count < 1)
            {
                return;
            }

            for (int i = 0; i < RowSpans.Count; i++)
            {
                if (RowSpans[i].PageNumber < FluentPDF.Action.ToolTip.ToolTips.PageNumber)
                {
                    // The returned index is one lower, so the loop's increment revisits the slot
                    // the removed entry vacated.
                    i = ClearRowPreviouslyPage(i);
                    continue;
                }
                
                RowSpans[i].CellRowSpanRenderer.AddCellWithAction();

                if (RowSpans[i].EverythingIsBuild)
                {
                    RowSpans.RemoveAt(i);
                    // Steps back so the element shifted into this slot is not skipped.
                    i--;
                }
            }
            
            StartTableNewPage();
        }

        private int ClearRowPreviouslyPage(int index)
        {
            // The match includes the entry itself. Every entry for the same grid cell gets the
            // highest BuildRows, so the remaining entries resume after the furthest drawn row;
            // then the old-page entry is removed.
            var cellRowSpans = RowSpans.Where(cellRowSpan => cellRowSpan.EqualCell(RowSpans[index].Cell)).ToList();
            if (cellRowSpans.Count < 1)
            {
                return index;
            }

            int maxRows = cellRowSpans.Select(x => x.BuildRows).Max();
            foreach (var cellRow in cellRowSpans)
            {
                cellRow.BuildRows = maxRows;
            }
            RowSpans.RemoveAt(index);
            return index - 1;
        }
    }
}
