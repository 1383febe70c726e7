/*
 * Per-column settings gathered by the column builder: width, text alignment and the left and right
 * side lines.
 */
using FluentPDF.Enum;

namespace FluentPDF.Table.Column
{
	internal sealed class Column
	{
		internal double Width;
		internal HorizontalAlignment TextAlignment = HorizontalAlignment.Center;
		internal bool ColumnLineLeft;
		internal bool ColumnLineRight;
	}
}
