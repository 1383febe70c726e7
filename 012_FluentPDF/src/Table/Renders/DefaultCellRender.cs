using System.Linq;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Table.Cell.RowSpan;
using FluentPDF.Table.HorizontalLine;
using iText.Kernel.Geom;
using iText.Layout.Element;
using iText.Layout.Renderer;

namespace FluentPDF.Table.Renders
{/// <summary>
/// This renderer checks the position of the current cell. It then checks if the row of the current cell is already registered in the RowPositions dictionary. 
/// If it's not in there, it will add the row index as key and the rectangle of the occupied area as value.
/// </summary>
    internal class DefaultCellRender : CellRenderer, IBoundingBox
    {
        protected readonly iText.Layout.Element.Cell Cell;
        protected readonly IPdfBuilder PdfBuilder;
        protected readonly TableBuilder TableBuilder;
        protected bool IsHeader;
        private int numberOfPages;

        /// <summary>
        /// The first renderer made for a table whose page was never set falls back to the start
        /// page.
        /// </summary>
        internal DefaultCellRender(iText.Layout.Element.Cell cell, TableBuilder tableBuilder, bool isHeader) : base(cell)
        {
            if (tableBuilder.TablePageCurrent == -1)
            {
                tableBuilder.TablePageCurrent = tableBuilder.StartPage;
            }

            Cell = cell;
            PdfBuilder = tableBuilder.PdfBuilder;
            TableBuilder = tableBuilder;
            IsHeader = isHeader;
        }

        public void AddReference()
        {
            if (string.IsNullOrEmpty(TableBuilder.ReferenceName))
            {
                return;
            }

            // The destination covers the first drawn cell only, because Draw calls this just while
            // IsFirstCell is still true.
            var referenceBuildLocation = new BoundingBox2D(LeftLowerCorner(), RightTopCorner());
            ActionCreator.CreateDestination(TableBuilder.PdfBuilder, referenceBuildLocation, TableBuilder.ReferenceName);
        }

        public virtual PdfPoint LeftLowerCorner()
        {
            var rectangle = GetOccupiedAreaBBox();
            return new PdfPoint(rectangle.GetLeft(), rectangle.GetBottom());
        }
        public virtual PdfPoint RightTopCorner()
        {
            var rectangle = GetOccupiedAreaBBox();
            return new PdfPoint(rectangle.GetRight(), rectangle.GetTop());
        }

        public override IRenderer GetNextRenderer()
        {
            return new DefaultCellRender(Cell, TableBuilder, IsHeader);
        }

        public override void Draw(DrawContext drawContext)
        {
            foreach (var tableLine in TableBuilder.TableLines)
            {
                var bBox = GetOccupiedAreaBBox();
                tableLine.SetPosition(Cell, bBox, IsHeader);
            }

            // The page number is read at draw time, so each row position records the page the cell
            // actually landed on.
            numberOfPages = Action.ToolTip.ToolTips.PageNumber;

            // Draw Excel export icons
            Excel();

            if (TableBuilder.IsFirstCell)
            {
                AddReference();
                TableBuilder.IsFirstCell = false;
            }

            if (!IsHeader)
            {
                AddRowPosition();
            }

            base.Draw(drawContext);
        }

        protected void AddRowPosition()
        {
            var rectCell = Cell.GetRow();
            var header = TableBuilder.Table.GetHeader();
            if (header != null)
            {
                // Body row indices restart at 0, so the header row count is added to keep keys
                // distinct from header rows. For example, with 2 header rows, body row 3 becomes
                // key 5.
                rectCell = rectCell + header.GetNumberOfRows();
            }

            //Add only first row! RowSpanInformation will calculate the occupied area.
            if (1 < Cell.GetRowspan())
            {
                return;
            }

            if (!TableBuilder.RowSpanInformation.RowPositions.ContainsKey(rectCell))
            {
                var rect = GetOccupiedAreaBBox();
                //If a new table is drawn to canvas, TablePageCurrent reset! This check avoids this 
                if (TableBuilder.RowSpanInformation.RowPositions.Any() &&
                    rectCell < TableBuilder.RowSpanInformation.RowPositions.Last().Key)
                {
                    return;
                }

                TableBuilder.RowSpanInformation.RowPositions.Add(rectCell,
                    new CellRowPosition(numberOfPages, rect));
            }
        }

        /// <summary>
        /// Draws the export-to-excel icon for a table cell
        /// </summary>
        private void Excel()
        {
            if (!TableBuilder.ExcelExport.IsAdded)
            {
                return;
            }

            var bBox = GetOccupiedAreaBBox();

            var left = bBox.GetLeft();
            var top = bBox.GetTop();

            // The icon is anchored at the cell's top-left corner, and this runs for every drawn
            // cell while the export is added.
            TableBuilder.ExcelExport.Build(new PdfPoint(left, top));
        }
    }
}
