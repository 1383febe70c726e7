/*
 * Factory for horizontal table lines. Top and bottom lines span the full width at thickness 1, and
 * mid lines at 0.3. AddLineBetween starts a column-range line that needs StartIndex and then
 * EndIndex.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.HorizontalLine
{
	internal class HorizontalLineBuilder : IHorizontalLineBuilder
	{
		private readonly TableBuilder tableBuilder;

		public HorizontalLineBuilder(TableBuilder tableBuilder)
		{
			this.tableBuilder = tableBuilder;
		}

		public ITableBuilder AddTopLine()
		{
			var line = new FullTableLine(tableBuilder);
			return line.AddToRow(lineThickness: 1f);
		}

		public ITableBuilder AddBottomLine()
		{
			var line = new FullTableLine(tableBuilder);
			return line.AddToRow(lineThickness: 1f);
		}

		public ITableBuilder AddMidLine()
		{
			var line = new FullTableLine(tableBuilder);
			return line.AddToRow(lineThickness: 0.3f);
		}

		public IStartIndexBuilder AddLineBetween()
		{
			return new InBetweenTableLine(tableBuilder);
		}
	}
}
