/*
 * Renders a row-spanning cell that carries an action, and defers its real drawing. Draw only
 * positions the table lines, records the row position for body cells and the current page, and
 * registers a CellRowSpan for this renderer in the table's RowSpanInformation. It does not call
 * base.Draw. AddCellWithAction, which needs Draw to have run first, looks up that entry and places
 * the action over its bounding box. It then draws either through the CellRowSpan or, when no row
 * positions exist, through the normal cell drawing with the saved DrawContext. The corner queries
 * also come from the CellRowSpan rather than from this renderer's occupied area.
 */
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Cell.RowSpan;
using FluentPDF.Table.HorizontalLine;
using iText.Kernel.Font;
using iText.Layout.Renderer;

namespace FluentPDF.Table.Renders
{
    /// <summary>
    /// This renderer checks the position of the current cell. It then checks if the row of the current cell is already registered in the RowPositions dictionary. 
    /// If it's not in there, it will add the row index as key and the rectangle of the occupied area as value.
    /// </summary>
    internal sealed class CellRowSpanRenderer : DefaultCellRender
    {
        private readonly CellAlignment cell;
        private readonly PdfFont font;
        private readonly Action<IPdfBuilder> action;
        /// <summary>
        /// Stored by Draw so that AddCellWithAction can fall back to base.Draw later; it is null
        /// until Draw has run.
        /// </summary>
        private DrawContext context;

        internal CellRowSpanRenderer(CellAlignment cell, PdfFont font, Action<IPdfBuilder> action,
            TableBuilder tableBuilder, bool isHeader) :
            base(cell, tableBuilder, isHeader)
        {
            this.cell = cell;
            this.font = font;
            this.action = action;
        }

        public override IRenderer GetNextRenderer()
        {
            return new CellRowSpanRenderer(cell, font, action, TableBuilder, IsHeader);
        }

        public override void Draw(DrawContext drawContext)
        {
            foreach (var tableLine in TableBuilder.TableLines)
            {
                var bBox = GetOccupiedAreaBBox();
                tableLine.SetPosition(Cell, bBox, IsHeader);
            }

            context = drawContext;
            if (!IsHeader)
            {
                AddRowPosition();
            }

            TableBuilder.TablePageCurrent = Action.ToolTip.ToolTips.PageNumber;
            // This is the only trace Draw leaves for the cell body; the visible drawing happens
            // later in AddCellWithAction.
            TableBuilder.RowSpanInformation.RowSpans.Add(new CellRowSpan(this, TableBuilder, cell));
        }

        public void AddCellWithAction()
        {
            var cellRowSpan = GetCellRowSpan();
            var boundingBox = new BoundingBox2D(cellRowSpan);
            var layerService = TableBuilder.Canvas?.LayerService;
            action.CreateAction(boundingBox, layerService, TableBuilder.LayerName);

            if (TableBuilder.RowSpanInformation.RowPositions.Any())
            {
                cellRowSpan.Draw();
                return;
            }

            base.Draw(context);
        }

        public override PdfPoint LeftLowerCorner()
        {
            return GetCellRowSpan().LeftLowerCorner();
        }

        public override PdfPoint RightTopCorner()
        {
            return GetCellRowSpan().RightTopCorner();
        }

        private CellRowSpan GetCellRowSpan()
        {
            // First throws InvalidOperationException when no entry matches, so AddCellWithAction,
            // LeftLowerCorner and RightTopCorner fail if called before Draw has registered this
            // renderer.
            return TableBuilder.RowSpanInformation.RowSpans.First(cellRowSpan =>
                cellRowSpan.CellRowSpanRenderer.Equals(this));
        }
    }
}
