/*
 * Full-width horizontal table line whose position is found from the cells as they are laid out.
 * AddToRow picks the row index the line sits above and registers the line with the TableBuilder;
 * while the header is unfinished it reads the header table instead of the body. SetPosition is
 * then given cell rectangles and fills in left, right and top, where double.MinValue means unset.
 * Build strokes the line and resets top so a later page can find it again.
 */
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using FluentPDF.Action.ToolTip;

namespace FluentPDF.Table.HorizontalLine
{
	public sealed class FullTableLine : ITableLine
	{
		private readonly TableBuilder tableBuilder;
		private int row;
		private readonly int startColumnIndex;
		private int endColumnIndex;
		private bool isBuild;
		private bool isHeaderLine ;
		private int topCellCounter;
		private int newPageHeaderCellCounter;
		private bool isFirstRow;

		private float lineThickness;
		private double bottom = double.MinValue;
		private double top = double.MinValue;
		private double left = double.MinValue;
		private double right = double.MinValue;

		internal FullTableLine(TableBuilder tableBuilder)
		{
			this.tableBuilder = tableBuilder;
			startColumnIndex = 0;
			endColumnIndex = tableBuilder.NumberOfColumns - 1;
		}

		public ITableBuilder AddToRow(float lineThickness)
		{
			this.lineThickness = lineThickness;
			isHeaderLine = !tableBuilder.Header.IsComplete;
			iText.Layout.Element.Table table = isHeaderLine ? tableBuilder.Table.GetHeader() : tableBuilder.Table;

			if(table == null)
			{
				row = -1;
				isFirstRow = true;
				tableBuilder.TableLines.Add(this);
				return tableBuilder;
			}
			isFirstRow = false;
			// Scans down from the row count for the last row with any cell in the column range,
			// and row ends one past it. Cells in rows 0–2 give 3, and an empty table gives 0.
			row = System.Math.Max(table.GetNumberOfRows(), 1);

			for(int j = row; -1 < j; j--)
			{
				bool isAllCellsNonExisting = true;

				for(int i = startColumnIndex; i < endColumnIndex + 1; i++)
				{
					if(table.GetCell(j, i) != null)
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

			if(tableBuilder.Header.IsComplete)
			{
				// Body rows are shifted by the header height because SetPosition adds the same
				// offset to the rows of body cells.
				row += tableBuilder.Header.GetNumberOfRows();
			}

			endColumnIndex++;

			tableBuilder.TableLines.Add(this);
			return tableBuilder;
		}

		public void SetPosition(iText.Layout.Element.Cell cell, iText.Kernel.Geom.Rectangle rectangle, bool isHeader)
		{
			bottom = rectangle.GetBottom();

			// The first call replaces the unset value so the Min below can work. Right needs no
			// such step because Max already beats MinValue.
			if(left < -0.000001)
			{
				left = rectangle.GetLeft();
			}

			left = System.Math.Min(rectangle.GetLeft(), left);
			right = System.Math.Max(rectangle.GetRight(), right);

			// After the first Build, top comes from the first row or from a repeated header cell.
			// A header cell is chosen when newPageHeaderCellCounter equals topCellCounter.
			if(isBuild && left > 0.000001 && right  > 0.000001)
			{
				if (isFirstRow && top < -1000000)
				{
					top = rectangle.GetTop();
					return;
				}
				if(isHeader)
				{
					if(topCellCounter == newPageHeaderCellCounter && top < -1000000)
					{
						top = rectangle.GetTop();
					}
					newPageHeaderCellCounter ++;
				}

				if(!isHeader && topCellCounter == newPageHeaderCellCounter && top < -1000000)
				{
					top = rectangle.GetTop();
				}
				return;
			}

			if (top > -System.Math.Pow(10, 6) && left > -System.Math.Pow(10, 6) && right > -System.Math.Pow(10, 6))
			{
				return;
			}


			iText.Layout.Element.Table header = tableBuilder.Table.GetHeader();


			int cellRow = cell.GetRow();

			if (isFirstRow)
			{
				if (top < -1000000)
				{
					top = rectangle.GetTop();
				}
			}

			if(!isHeader && header != null)
			{
				cellRow += header.GetNumberOfRows();
			}

			// A cell in the row above gives the line's top as that cell's bottom edge. A cell in
			// the line's own row, checked next, overrides it with its top edge.
			if(cellRow == row - 1) //Check what ith the data below cell
			{
				if (!isHeader || isBuild)
				{
					top = rectangle.GetBottom();
				}
			}

			if(cellRow == row) //Check what ith the data above cell
			{
				top = rectangle.GetTop();
			}

			if (top < -System.Math.Pow(10, 6))
			{
				// Counts the cells seen before top was found; the repeated-header branch above
				// compares against this count.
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

			if (top < -System.Math.Pow(10, 6))
			{
				return;
			}

			isBuild = true;
		}

		public void Build()
		{
			// A header line that never found a top falls back to the last cell bottom seen.
			if(isHeaderLine && !isBuild && top < -System.Math.Pow(10, 6))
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
			pdfCanvas.SetLineWidth(lineThickness)
								.MoveTo(left, top)
								.LineTo(right, top)
								.Stroke();

			if (ocg != null)
			{
				pdfCanvas.EndLayer();
			}

			pdfCanvas.RestoreState();
			// Resetting top and setting isBuild make the next SetPosition calls look for a fresh
			// top.
			top = double.MinValue;
			isBuild = true;
			newPageHeaderCellCounter = 0;
		}
	}
}
