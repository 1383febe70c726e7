/*
 * Renders a table cell that carries a user-supplied action. It draws the cell as usual and then
 * hands itself to the action as the box to place over. iText asks GetNextRenderer for new
 * renderers of the same cell, so returning this type with the same action, table and header flag
 * keeps the action on those renderers too.
 */
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.File;
using FluentPDF.Layer;
using iText.Layout.Element;
using iText.Layout.Renderer;

namespace FluentPDF.Table.Renders
{
    internal sealed class CellActionRenderer : DefaultCellRender
    {
        private readonly Action<IPdfBuilder> action;

        internal CellActionRenderer(iText.Layout.Element.Cell modelElement, Action<IPdfBuilder> action, TableBuilder tableBuilder, bool isHeader) : base(
            modelElement, tableBuilder, isHeader)
        {
            this.action = action;
        }

        public override IRenderer GetNextRenderer()
        {
            return new CellActionRenderer((iText.Layout.Element.Cell) modelElement, action, TableBuilder, IsHeader);
        }

        public override void Draw(DrawContext drawContext)
        {
            foreach (var tableLine in TableBuilder.TableLines)
            {
                var bBox = GetOccupiedAreaBBox();
                tableLine.SetPosition(Cell, bBox, IsHeader);
            }

            base.Draw(drawContext);
            AddAction();
        }

        public void AddAction()
        {
            // Without a current tooltip page no action is created, but the cell has already been
            // drawn by base.Draw.
            if (ToolTips.Page == null)
            {
                return;
            }

            var layerService = TableBuilder.Canvas?.LayerService;
            action.CreateAction(this, layerService, TableBuilder.LayerName);
        }
    }
}
