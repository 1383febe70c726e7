/*
 * Horizontal line spanning a chosen column range, built in two steps. StartIndex stores the first
 * column, and EndIndex checks the last one, finds the row the line sits above and registers the
 * line with the TableBuilder. SetPosition then takes left from the start column's cells, right
 * from the end column's cells, and top from cells in the neighbouring rows. Build strokes a thin
 * line inset from both ends and resets top for the next page.
 */
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;

namespace FluentPDF.Table.HorizontalLine
{
	internal sealed class InBetweenTableLine : IStartIndexBuilder, IEndIndexBuilder, ITableLine
	{
		private int startColumnIndex;
		private int endColumnIndex;
		private readonly TableBuilder tableBuilder;
		private int row;
		private bool isBuild;
		private bool isHeaderLine;
		private int topCellCounter;
		private int newPageHeaderCellCounter;
		private bool isFirstRow;

		private double bottom = double.MinValue;
		private double top = double.MinValue;
		private double left = double.MinValue;
		private double right = double.MinValue;

		internal InBetweenTableLine(TableBuilder tableBuilder)
		{
			this.tableBuilder = tableBuilder;
		}

		public IEndIndexBuilder StartIndex(int inputStartIndex)
		{
			startColumnIndex = inputStartIndex;
			return this;
		}

		public ITableBuilder EndIndex(int inputEndIndex)
		{
			// The end index is zero-based: with 4 columns, 3 is the highest accepted and 4 throws.
			if(tableBuilder.NumberOfColumns < inputEndIndex + 1)
			{
				throw new System.Exception("Input column exceed number of columns in table");
			}
			endColumnIndex = inputEndIndex;

			isHeaderLine = !tableBuilder.Header.IsComplete;
			iText.Layout.Element.Table table = isHeaderLine ? tableBuilder.Table.GetHeader() : tableBuilder.Table;

			if(table == null)
			{
				isFirstRow = false;
				row = -1;
				tableBuilder.TableLines.Add(this);
				return tableBuilder;
			}

			// This is the same scan as in FullTableLine, but only cells inside the chosen columns
			// decide the row.
			row = System.Math.Max(table.GetNumberOfRows(), 1);

			for (int j = row; -1 < j; j--)
			{
				bool isAllCellsNonExisting = true;

				for (int i = startColumnIndex; i < endColumnIndex + 1; i++)
				{
					if (table.GetCell(j, i) != null)
					{
						isAllCellsNonExisting = false;
						break;
					}
				}

				row = j;

				if(!isAllCellsNonExisting)
				{
					row = j + 1;
					break;
				}
			}

			if (tableBuilder.Header.IsComplete)
			{
				row += tableBuilder.Header.GetNumberOfRows();
			}

			// From here endColumnIndex is exclusive, and SetPosition relies on that.
			endColumnIndex++;

			tableBuilder.TableLines.Add(this);
			return tableBuilder;
		}

		public ITableBuilder ToLastColumn(int indexOffset = 0)
		{
			// With 5 columns, an offset of -1 ends the line at index 3. A positive offset exceeds
			// the columns and throws in EndIndex.
			return EndIndex(tableBuilder.NumberOfColumns - 1 + indexOffset);
		}

		public void SetPosition(iText.Layout.Element.Cell cell, iText.Kernel.Geom.Rectangle rectangle, bool isHeader)
		{
			bottom = rectangle.GetBottom();

			if(cell.GetCol() == startColumnIndex)
			{
				left = rectangle.GetLeft();
			}

			// A cell that ends just before the start column puts left at its right edge, for
			// example a cell at column 1 with colspan 1 when the start is 2.
			if(cell.GetCol() + cell.GetColspan() == startColumnIndex)
			{
				left = rectangle.GetRight();
			}

			// With the exclusive end, a cell starting at it gives right as its left edge, and a
			// cell ending there gives its right edge. StartIndex 1 and EndIndex 2 make the end 3,
			// so a cell at column 2 with colspan 1 sets right.
			if (cell.GetCol() == endColumnIndex)
			{
				right = rectangle.GetLeft();
			}

			if (cell.GetCol() + cell.GetColspan() == endColumnIndex)
			{
				right = rectangle.GetRight();
			}

			// After a Build, only header cells take this branch; it picks the top of a repeated
			// header once the two counters match.
			if (isBuild & isHeader && left > 0.000001 && right > 0.000001)
			{
				if (isFirstRow && top < -1000000)
				{
					top = rectangle.GetTop();
					return;
				}


				if (topCellCounter == newPageHeaderCellCounter && top < -1000000)
				{
					top = rectangle.GetTop();
				}
				newPageHeaderCellCounter ++;
				return;
			}

			// Cells spanning several rows never set top.
			if(cell.GetRowspan() > 1)
			{
				return;
			}

			int cellRow = cell.GetRow();

			if (isFirstRow )
			{
				if (top < -1000000)
				{
					top = rectangle.GetTop();
				}
			}

			if (top > -System.Math.Pow(10, 6) && left > -System.Math.Pow(10, 6) && right > -System.Math.Pow(10, 6))
			{
				return;
			}

			iText.Layout.Element.Table header = tableBuilder.Table.GetHeader();

			if(!isHeader && header != null)
			{
				cellRow += header.GetNumberOfRows();
			}

			if (cellRow == row)// Check what is above cell 
			{
				top = rectangle.GetTop();
			}

			// This runs after the own-row check, so a cell in the row above overrides top with its
			// bottom edge.
			if (cellRow == row - 1) //Check what is below cell
			{
				if(!isHeader || isBuild || !tableBuilder.Header.IsComplete)
				{
					top = rectangle.GetBottom();
				}
			}

			if (top < -System.Math.Pow(10, 6))
			{
				topCellCounter++;
				return;
			}

			if (left < -System.Math.Pow(10, 6))
			{
				return;
			}

			if (right < -System.Math.Pow(10, 6))
			{
				return;
			}
		}

		public void Build()
		{
			if (isHeaderLine && !isBuild && top < -System.Math.Pow(10, 6))
			{
				top = bottom;
			}

			if (top < -System.Math.Pow(10, 6) || left < -System.Math.Pow(10, 6) || right < -System.Math.Pow(10, 6))
			{
				return;
			}

			var ocg = tableBuilder.Canvas?.LayerService?.GetPdfOcgWithName(tableBuilder.LayerName);
			var pdfCanvas = ToolTips.GetPdfCanvas();

			pdfCanvas.SaveState();

			if (ocg != null)
			{
				pdfCanvas.BeginLayer(tableBuilder.Canvas.LayerService.GetPdfOcgWithName(tableBuilder.LayerName));
			}

			// The thickness is fixed at 0.1, and the line is shortened by 5 units at each end.
			pdfCanvas.SetLineWidth(0.1f)
							.MoveTo(left + 5, top)
							.LineTo(right - 5, top)
							.Stroke();

			if (ocg != null)
			{
				pdfCanvas.EndLayer();
			}

			pdfCanvas.RestoreState();
			top = double.MinValue;
			isBuild = true;
			newPageHeaderCellCounter = 0;
		}
	}
}
