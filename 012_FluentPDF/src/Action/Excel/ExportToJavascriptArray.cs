/*
 * Places text cells with row and column spans into a string grid and writes the filled part as a
 * JavaScript array of rows. A caller creates it with a column count, calls Add for each cell and
 * StartNewRow between rows, may prepend header rows with AddHeader, and ends with
 * ToJavascriptArray. The field row is a shared cursor, and Add and StartNewRow only search from it
 * forward. Rows and columns holding only null or whitespace are left out of the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FluentPDF.Action.Excel
{
    internal class ExportToJavascriptArray
    {
        /// <summary>
        /// More than this many consecutive empty rows mark the end of the used area in RowSize.
        /// </summary>
        private const int MaxContinuousEmptyRows = 4;
        private int columnSize;
        private string[,] tableArea;
        /// <summary>
        /// Cursor row; Add and StartNewRow move it forward.
        /// </summary>
        private int row;
        /// <summary>
        /// Count for the current Add call, reset at its start.
        /// </summary>
        private int emptyCellsAdded;
        /// <summary>
        /// Capacity for the column-count constructor, which gets a fixed grid of this many rows.
        /// </summary>
        private int rowSize = 1000000;

        /// <summary>
        /// Allocates rowSize rows by columnSize columns up front, all null.
        /// </summary>
        public ExportToJavascriptArray(int columnSize)
        {
            this.columnSize = columnSize;
            tableArea = new string[rowSize, columnSize];
        }

        public ExportToJavascriptArray(string[,] tableArea)
        {
            // From an existing array, rowSize and columnSize cover every row and column.
            rowSize = tableArea.GetLength(0);
            columnSize = tableArea.GetLength(1);
            this.tableArea = tableArea;
        }

        /// <summary>
        /// Moves the cursor to the first row at or after it whose cells are all null, so rows
        /// partly filled by earlier row spans are skipped. If no such row remains, the cursor stays
        /// where it is.
        /// </summary>
        public void StartNewRow()
        {
            for (int i = row; i < rowSize; i++)
            {
                bool isRowEmpty = true;
                for (int j = 0; j < columnSize; j++)
                {
                    if (tableArea[i, j] != null)
                    {
                        isRowEmpty = false;
                    }
                }
                if (isRowEmpty)
                {
                    row = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Puts header rows above the used rows, and the width grows to the longest header row. Old
        /// content is copied from row header.Count down, but only up to RowSize(), so trailing
        /// empty rows are dropped. Example: 3 used rows and 2 header rows give 5 rows.
        /// </summary>
        public void AddHeader(List<List<string>> header)
        {
            int maxColumnSize = columnSize;
            int oldSize = RowSize();
            foreach (List<string> list1 in header)
            {
                maxColumnSize = Math.Max(maxColumnSize, list1.Count);
            }
            string[,] newTable = new string[oldSize + header.Count, maxColumnSize];
            for (int i = 0; i < header.Count; i++)
            {
                for (int j = 0; j < header[i].Count; j++)
                {
                    newTable[i, j] = header[i][j];
                }
            }
            for (int i = 0; i < oldSize; i++)
            {
                for (int j = 0; j < columnSize; j++)
                {
                    newTable[i + header.Count, j] = tableArea[i, j];
                }
            }

            rowSize = oldSize + header.Count;
            columnSize = maxColumnSize;
            tableArea = newTable;
        }

        /// <summary>
        /// Adds a cell to the table.
        /// </summary>
        /// <returns> the empty cells added to the table, this can be caused by a cell has a larger size.</returns>
        public int Add(int rowSpan, int columnSpan, string text)
        {
            // Scans from the cursor row, column by column, and fills the first place where the
            // whole span is free; the cursor is left at the row where the scan stopped. When
            // nothing fits, the text is dropped and only the count is returned.
            emptyCellsAdded = 0;
            for (int i = row; i < rowSize; i++)
            {
                row = i;
                for (int j = 0; j < columnSize; j++)
                {
                    if (DoesCellFit(i, j, rowSpan, columnSpan))
                    {
                        AddContent(i, j, rowSpan, columnSpan, text);
                        return emptyCellsAdded;
                    }
                }
            }
            return emptyCellsAdded;
        }

        /// <summary>
        /// A span that would run past the last column never fits. Example: with columnSize 3, a
        /// span of 2 starting at column 2 needs column 3 and fails. Inside the span, a filled cell
        /// found after an empty one in the same row counts one empty cell.
        /// </summary>
        private bool DoesCellFit(int startRow, int startColumn, int rowSpan, int columnSpan)
        {
            if (columnSize < startColumn + columnSpan)
            {
                if (tableArea[startRow, startColumn] == null)
                {
                    emptyCellsAdded++;//When table is full, additional collums will be added, and we cound this as added empty cells.
                }
                return false;
            }
            for (int i = startRow; i < startRow + rowSpan; i++)
            {
                bool hasNull = false;
                for (int j = startColumn; j < startColumn + columnSpan; j++)
                {
                    if (tableArea[i, j] != null)
                    {
                        if (hasNull)
                        {
                            emptyCellsAdded++;//at least on of the sells in not empty, when will add an empty cell before the cell.
                        }
                        return false;
                    }
                    hasNull = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Every position of the span gets the same text, so later Adds see all of them as taken.
        /// </summary>
        private void AddContent(int startRow, int startColumn, int rowSpan, int columnSpan, string text)
        {
            for (int i = startRow; i < startRow + rowSpan; i++)
            {
                for (int j = startColumn; j < startColumn + columnSpan; j++)
                {
                    tableArea[i, j] = text;
                }
            }
        }

        /// <summary>
        /// Keeps only rows and columns that hold some non-whitespace text and writes each kept cell
        /// single-quoted after EscapeSpecialCases. A null cell in a kept row gives ''.
        /// </summary>
        public string ToJavascriptArray()
        {
            StringBuilder builder = new StringBuilder();
            List<int> rowsWithContent = RowsWithContent();
            List<int> emptyColumns = GetEmptyColumns();
            List<int> validColumns = new List<int>();
            for (int i = 0; i < columnSize; i++)
            {
                if (!emptyColumns.Contains(i))
                {
                    validColumns.Add(i);
                }
            }
            bool first = true;
            builder.Append("[");
            for (int i = 0; i < rowsWithContent.Count; i++)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    builder.Append(",");
                }
                StringBuilder array = new StringBuilder();
                array.Append("[");
                for (int j = 0; j < validColumns.Count; j++)
                {
                    array.Append("'").Append(EscapeSpecialCases(tableArea[rowsWithContent[i], validColumns[j]])).Append("'");
                    if (j != validColumns.Count)
                    {
                        array.Append(",");
                    }
                }
                array.Append("]");
                builder.Append(array);
            }
            builder.Append("]");
            return builder.ToString();
        }

        /// <summary>
        /// Counts the used rows: the scan stops at the fifth consecutive empty row and returns the
        /// index of the first row of that run. Example: rows 0 to 2 filled and 3 to 7 empty give 3
        /// at row 7. Gaps of up to four empty rows are kept, and with no such run the full row
        /// count is returned. It reads the array's own bounds, not rowSize.
        /// </summary>
        private int RowSize()
        {
            int contigiousEmptyRows = 0;
            int i = 0;
            for (; i < tableArea.GetLength(0); i++)
            {
                bool isEmpty = true;
                for (int j = 0; j < tableArea.GetLength(1); j++)
                {
                    if (tableArea[i, j] != null)
                    {
                        contigiousEmptyRows = 0;
                        isEmpty = false;
                        break;
                    }
                }
                if (isEmpty)
                {
                    contigiousEmptyRows++;
                }
                if (MaxContinuousEmptyRows < contigiousEmptyRows)
                {
                    return i - MaxContinuousEmptyRows;
                }
            }
            return Math.Min(i + 1, tableArea.GetLength(0));
        }

        /// <summary>
        /// Indices below RowSize() of rows with at least one cell that is not null or whitespace,
        /// each listed once.
        /// </summary>
        public List<int> RowsWithContent()
        {
            HashSet<int> rowsWithContent = new HashSet<int>();
            for (int i = 0; i < RowSize(); i++)
            {
                for (int j = 0; j < columnSize; j++)
                {
                    if (!string.IsNullOrWhiteSpace(tableArea[i, j]))
                    {
                        rowsWithContent.Add(i);
                        break;
                    }
                }
            }
            return rowsWithContent.ToList();
        }

        /// <summary>
        /// Starts with every column index and sets an entry to -1 once a non-whitespace cell is
        /// seen in that column. What is left are the columns with no text in the used rows.
        /// </summary>
        public List<int> GetEmptyColumns()
        {
            List<int> emptyColumns = new List<int>();
            for (int i = 0; i < columnSize; i++)
            {
                emptyColumns.Add(i);
            }
            for (int i = 0; i < RowSize(); i++)
            {
                for (int j = 0; j < emptyColumns.Count; j++)
                {
                    if (emptyColumns[j] != -1 && !string.IsNullOrWhiteSpace(tableArea[i, emptyColumns[j]]))
                    {
                        emptyColumns[j] = -1;
                    }
                }
            }
            return emptyColumns.Where(x => x != -1).ToList();
        }

        public string EscapeSpecialCases(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(s.Length);

            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    case '\'':
                        sb.Append("\\\'");
                        break;
                    case '"':
                        sb.Append("\\\"");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    // JavaScript treats U+2028 and U+2029 as line terminators, so raw ones would
                    // end the string literal early.
                    case '\u2028': // Line separator
                        sb.Append("\\u2028");
                        break;
                    case '\u2029': // Paragraph separator
                        sb.Append("\\u2029");
                        break;
                    default:
                        if (char.IsControl(c))
                        {
                            sb.Append("\\u" + ((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }

            return sb.ToString();
        }
    }
}
