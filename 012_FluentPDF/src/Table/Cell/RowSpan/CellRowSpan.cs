/*
 * Tracks one table cell that spans several rows, possibly across page breaks, and draws its
 * content on the canvas over the part of the span on the current page. The start and end row info
 * objects read the table builder's shared RowPositions dictionary to find which recorded rows
 * bound that part and their Y positions. Draw takes X from the renderer's occupied area and Y from
 * those rows, according to the cell's alignment. It adds a clone of the cell through a new canvas
 * builder and then advances BuildRows. EverythingIsBuild turns true once no rows remain.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table.Cell.RowSpan.RowInfo;
using FluentPDF.Table.Renders;
using iText.Kernel.Geom;

namespace FluentPDF.Table.Cell.RowSpan
{
    internal class CellRowSpan : IBoundingBox, IFluentInterface
    {
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Number of the spanned rows already drawn; GetRemaining and the start row lookup depend
        /// on it.
        /// </summary>
        public int BuildRows { get; set; }
        public CellRowSpanRenderer CellRowSpanRenderer { get; }
        public CellAlignment Cell { get; }
        public bool EverythingIsBuild { get; set; }
        public int PageNumber { get; set; }
        public RowInfo.IRowInfo Start { get; }
        public RowInfo.IRowInfo End { get; }

        public CellRowSpan(CellRowSpanRenderer cellRowSpanRenderer, TableBuilder tableBuilder, 
            CellAlignment cell)
        {
            this.pdfBuilder = tableBuilder.PdfBuilder;
            CellRowSpanRenderer = cellRowSpanRenderer;
            this.Cell = cell;
            // Records the page this span was registered on; RowSpanInformation compares it with
            // the current page.
            this.PageNumber = FluentPDF.Action.ToolTip.ToolTips.PageNumber;
            // The dictionary is shared, not copied, so Start and End see rows added later and see
            // it cleared on a new page.
            Dictionary<int, CellRowPosition> cellRowPositions = tableBuilder.RowSpanInformation.RowPositions;
            Start = new StartRowInfo(this, cellRowPositions, tableBuilder.Header.GetNumberOfRows());
            End = new EndRowInfo(this, cellRowPositions);
        }

        /// <summary>
        /// For example, a rowspan of 5 with 2 rows built leaves 3.
        /// </summary>
        public int GetRemaining()
        {
            return this.Cell.GetRowspan() - BuildRows;
        }

        /// <summary>
        /// Cells match by grid position and spans, not by reference, so a cloned cell at the same
        /// place counts as equal.
        /// </summary>
        public bool EqualCell(iText.Layout.Element.Cell otherCell)
        {
            if (otherCell.GetRow() != this.Cell.GetRow())
            {
                return false;
            }

            if (otherCell.GetRowspan() != this.Cell.GetRowspan())
            {
                return false;
            }
            
            if (otherCell.GetCol() != this.Cell.GetCol())
            {
                return false;
            }

            if (otherCell.GetColspan() != this.Cell.GetColspan())
            {
                return false;
            }

            return true;
        }

        public void Draw()
        {
            var canvasBuilder = new FluentPDF.Canvas.CanvasBuilder(pdfBuilder);
            IRelativeTo<FluentPDF.Canvas.ICanvasBuilderFacade> relativeToPage = canvasBuilder.CanvasLocation
                .RelativeToPage(PositionX(), PositionY());
            
            // The cell content is anchored at the computed point using the rectangle position that
            // matches the cell's alignment. A clone of the cell is added, not the cell itself.
            Alignment(relativeToPage).AddContent()
                .InsertionPoint(0, 0)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .Add(Cell.Clone(true))
                .Build()
                .Build();
            
            // Must run after drawing, so the next page resumes with only the rows that are still
            // left.
            UpdateBuildRows();
        }
        
        private double PositionX()
        {
            Rectangle rectangle = CellRowSpanRenderer.GetOccupiedAreaBBox();
            float left = rectangle.GetLeft();
            float right = rectangle.GetRight();

            // X is the left edge, the midpoint or the right edge of the renderer's area, divided
            // by Conversion.PointToMillimeter. Any other alignment falls back to left.
            switch (Cell.HorizontalAlignment)
            {
                case FluentPDF.Enum.HorizontalAlignment.Left:
                    return left / Conversion.PointToMillimeter;
                case FluentPDF.Enum.HorizontalAlignment.Center:
                    return (left + right) / 2.0f / Conversion.PointToMillimeter;
                case FluentPDF.Enum.HorizontalAlignment.Right:
                    return right / Conversion.PointToMillimeter;
                default:
                    return left / Conversion.PointToMillimeter;
            }
        }

        private double PositionY()
        {
            double top = Start.GetPositionY();
            double bottom = End.GetPositionY();

            // Unlike PositionX, an unlisted vertical alignment throws ArgumentOutOfRangeException.
            switch (Cell.VerticalAlignment)
            {
                case FluentPDF.Enum.VerticalAlignment.Top:
                    return top / Conversion.PointToMillimeter;
                case FluentPDF.Enum.VerticalAlignment.Middle:
                    return (top + bottom) / 2.0 / Conversion.PointToMillimeter;
                case FluentPDF.Enum.VerticalAlignment.Bottom:
                    return bottom / Conversion.PointToMillimeter;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private FluentPDF.Canvas.ICanvasBuilderFacade Alignment(IRelativeTo<FluentPDF.Canvas.ICanvasBuilderFacade> relativeTo)
        {
            // The alignment pair picks which part of the content rectangle sits on the point.
            // Center and Middle put its centre on the computed midpoint.
            LocationRectangle rectAlignment =
                Conversion.GetLocationRectangle(Cell.HorizontalAlignment, Cell.VerticalAlignment);
            return relativeTo.RectanglePosition(rectAlignment);
        }

        public PdfPoint LeftLowerCorner()
        {
            return new PdfPoint(CellRowSpanRenderer.GetOccupiedAreaBBox().GetLeft(),
                End.GetPositionY());
        }

        public PdfPoint RightTopCorner()
        {
            return new PdfPoint(CellRowSpanRenderer.GetOccupiedAreaBBox().GetRight(),
                Start.GetPositionY());
        }

        /// <summary>
        /// The increment is the row distance plus a correction: -1, then +1 if the start is the
        /// cell's own start row on this page, and +1 if the end does not finish the span. For rows
        /// 3 to 6 with both flags set, check is 1 and BuildRows grows by 4.
        /// </summary>
        private void UpdateBuildRows()
        {
            int check = -1;
            if (Start.IsTop())
            {
                check++;
            }

            if (!End.IsTop())
            {
                check++;
            }
            
            BuildRows += End.GetRow() - Start.GetRow() + check;

            // A negative remainder also counts as finished.
            if (GetRemaining() < 1)
            {
                EverythingIsBuild = true;
            }
        }
    }
}
