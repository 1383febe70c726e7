/*
 * Cell renderer that draws a horizontal line along the top edge of its cell after the normal cell
 * drawing. The cell's padding, margin and border are cleared so the line sits on the occupied
 * area.
 */
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Renderer;
using FluentPDF.Table.Renders;

namespace FluentPDF.Table.HorizontalLine
{
	internal sealed class HorizontalBorderLineRenderer : DefaultCellRender
	{
		private readonly float lineThickness;

		internal HorizontalBorderLineRenderer(iText.Layout.Element.Cell modelElement, TableBuilder tableBuilder, float lineThickness, bool isHeader) : base(modelElement, tableBuilder, isHeader)
		{
			this.lineThickness = lineThickness;
			modelElement.SetPadding(0).SetMargin(0).SetBorder(Border.NO_BORDER);
		}

		/// <summary>
		/// Returns a new instance with the same settings, so a cell split across layout areas keeps
		/// drawing the line.
		/// </summary>
		public override IRenderer GetNextRenderer()
		{
			return new HorizontalBorderLineRenderer((iText.Layout.Element.Cell)modelElement, TableBuilder, lineThickness, IsHeader);
		}

		public override void Draw(DrawContext drawContext)
		{
			base.Draw(drawContext);

			PdfCanvas pdfCanvas = drawContext.GetCanvas();
			iText.Kernel.Geom.Rectangle bBox = GetOccupiedAreaBBox();

			pdfCanvas.SaveState();
			pdfCanvas.SetLineWidth(lineThickness);

			// The line runs from right to left and overshoots each side by 0.15 units.
			pdfCanvas.MoveTo(bBox.GetRight() + 0.15f, bBox.GetTop());
			pdfCanvas.LineTo(bBox.GetLeft() - 0.15f, bBox.GetTop());
			pdfCanvas.Stroke();
			pdfCanvas.RestoreState();
		}
	}
}
