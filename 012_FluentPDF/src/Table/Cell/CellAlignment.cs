/*
 * Table cell that records the alignment set on it in FluentPDF's own enums while still passing it
 * to iText. Each alignment setter first converts the iText value and stores it in the matching
 * property, then applies it to the base cell, so an unsupported value throws before the cell
 * changes. A null value is stored as Middle or Center.
 */
using System;
using iText.Layout.Properties;

namespace FluentPDF.Table.Cell
{
	public class CellAlignment : iText.Layout.Element.Cell
	{
		public FluentPDF.Enum.VerticalAlignment VerticalAlignment { get; set; }
		public FluentPDF.Enum.HorizontalAlignment HorizontalAlignment { get; set; }

		public CellAlignment(int rowspan, int colspan) : base(rowspan, colspan)
		{
		}

		public override iText.Layout.Element.Cell SetVerticalAlignment(iText.Layout.Properties.VerticalAlignment? verticalAlignment)
		{
			VerticalAlignment = Convert(verticalAlignment);
			base.SetVerticalAlignment(verticalAlignment);
			return this;
		}

		public override iText.Layout.Element.Cell SetTextAlignment(TextAlignment? alignment)
		{
			HorizontalAlignment = Convert(alignment);
			base.SetTextAlignment(alignment);
			return this;
		}

		/// <summary>
		/// Maps TOP, MIDDLE and BOTTOM one to one. Null yields Middle, and any other enum value
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		private FluentPDF.Enum.VerticalAlignment Convert(iText.Layout.Properties.VerticalAlignment? verticalAlignment)
		{
			if (verticalAlignment.HasValue)
			{
				switch (verticalAlignment)
				{
					case iText.Layout.Properties.VerticalAlignment.TOP:
						return FluentPDF.Enum.VerticalAlignment.Top;
					case iText.Layout.Properties.VerticalAlignment.MIDDLE:
						return FluentPDF.Enum.VerticalAlignment.Middle;
					case iText.Layout.Properties.VerticalAlignment.BOTTOM:
						return FluentPDF.Enum.VerticalAlignment.Bottom;
					default: throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
				}
			}
			return FluentPDF.Enum.VerticalAlignment.Middle;
		}

		/// <summary>
		/// Maps LEFT, CENTER and RIGHT one to one. Null yields Center, and other values such as
		/// JUSTIFIED throw.
		/// </summary>
		private FluentPDF.Enum.HorizontalAlignment Convert(TextAlignment? textAlignment)
		{
			if (textAlignment.HasValue)
			{
				switch (textAlignment)
				{
					case TextAlignment.LEFT:
						return FluentPDF.Enum.HorizontalAlignment.Left;
					case TextAlignment.CENTER:
						return FluentPDF.Enum.HorizontalAlignment.Center;
					case TextAlignment.RIGHT:
						return FluentPDF.Enum.HorizontalAlignment.Right;
					default: throw new ArgumentOutOfRangeException(nameof(textAlignment), textAlignment, null);
				}
			}
			return FluentPDF.Enum.HorizontalAlignment.Center;
		}
	}
}
