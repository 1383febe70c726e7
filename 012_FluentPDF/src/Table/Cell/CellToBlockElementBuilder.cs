/*
 * Configures and places a table cell that wraps a ready-made iText block element rather than plain
 * text. Fluent setters only record spans, column lines, alignment, colours, height and an Excel
 * value on the builder. Build then registers the export value, creates the cell and picks its
 * renderer. It applies margin and padding, hands the cell to the table builder, derives the
 * alignment and borders from the cell's column, and returns the table builder so chaining can
 * continue. The action is bound to the table's canvas object when one exists.
 */
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table.Column;
using FluentPDF.Table.Renders;
using HorizontalAlignment=FluentPDF.Enum.HorizontalAlignment;
using VerticalAlignment=FluentPDF.Enum.VerticalAlignment;
using Element=iText.Layout.Element;
using iText.Kernel.Geom;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Renderer;
using iText.Layout.Splitting;
using iText.Kernel.Colors;

namespace FluentPDF.Table.Cell
{
    internal sealed class CellToBlockElementBuilder : ICellToBlockElementBuilder
    {
        private CellToBlockElementBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder)
        {
            this.tableBuilder=tableBuilder;
            this.pdfBuilder  =pdfBuilder;

            margin =new MarginBuilder<ICellToBlockElementBuilder, Element.Cell>(this);
            padding=new PaddingBuilder<ICellToBlockElementBuilder, Element.Cell>(this);
        }

        /// <summary>
        /// Wraps an already built block element. The action is bound to the table's canvas object
        /// when the table has one, otherwise to the PDF builder.
        /// </summary>
        internal CellToBlockElementBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, IBlockElement blockElement) : this(tableBuilder, pdfBuilder)
        {
            this.blockElement=blockElement;

            if(tableBuilder.CanvasObject != null)
            {
                action=new Action<ICellToBlockElementBuilder>(this, this.tableBuilder.CanvasObject);
            }
            else
            {
                action=new Action<ICellToBlockElementBuilder>(this, pdfBuilder);
            }
        }

        /// <summary>
        /// Takes over the action configured on the block element by casting it to this builder, and
        /// rebinds it to the table's canvas object when there is one. Only then is the element
        /// itself built.
        /// </summary>
        internal CellToBlockElementBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, BlockElementAction blockElement) : this(tableBuilder, pdfBuilder)
        {
            action=blockElement.Action.Cast<ICellToBlockElementBuilder>(this);

            if(tableBuilder.CanvasObject != null)
            {
                action.SetCanvasObject(this.tableBuilder.CanvasObject);
            }

            this.blockElement=blockElement.Build();
        }

        private readonly IBlockElement blockElement;

        private int columnSpan=1;

        private bool columnLineLeft;
        private bool columnLineRight;

        private int rowSpan=1;

        /// <summary>
        /// Defaults to Middle, so the row-span fallback in SetVerticalAlignment applies only when
        /// NotSpecified is set explicitly.
        /// </summary>
        private VerticalAlignment verticalAlignment=Enum.VerticalAlignment.Middle;
        private HorizontalAlignment textAlignment;

        private CellAlignment cell;

        private readonly TableBuilder tableBuilder;
        private readonly IPdfBuilder pdfBuilder;

        private readonly Action<ICellToBlockElementBuilder>   action;
        public  IMarginBuilder<ICellToBlockElementBuilder>    Margin                    => margin;
        private readonly MarginBuilder<ICellToBlockElementBuilder, Element.Cell>    margin;
        public  IAction<ICellToBlockElementBuilder>           Action                    => action;
        public  IPaddingBuilder<ICellToBlockElementBuilder>   Padding                   => padding;
        private readonly PaddingBuilder<ICellToBlockElementBuilder, Element.Cell> padding;

        public ICellToBlockElementBuilder ColumnLineLeft()
        {
            columnLineLeft=true;
            return this;
        }

        public ICellToBlockElementBuilder ColumnLineRight()
        {
            columnLineRight=true;
            return this;
        }

        public ICellToBlockElementBuilder ColumnSpan(int inputColumnSpan)
        {
            columnSpan=inputColumnSpan;
            return this;
        }

        public ICellToBlockElementBuilder RowSpan(int inputRowSpan)
        {
            rowSpan=inputRowSpan;
            return this;
        }

        private float? cellHeight;

        /// <summary>
        /// Holds the export value as a two-dimensional array, which Build passes to the export
        /// together with the row and column span.
        /// </summary>
        private string[,] overwriteValueInExcelExport;

        public ICellToBlockElementBuilder OverwriteValueInExcelExport(string excelValue)
        {
            overwriteValueInExcelExport=new string[1, 1];

            overwriteValueInExcelExport[0, 0]=excelValue;

            return this;
        }

        public ICellToBlockElementBuilder OverwriteValueInExcelExport(double excelValue)
        {
            overwriteValueInExcelExport=new string[1, 1];

            // Formats the number with the PDF builder's decimal settings before storing it as
            // export text.
            overwriteValueInExcelExport[0, 0]=pdfBuilder.Settings.Decimal.ConvertValue(excelValue);

            return this;
        }

        public ICellToBlockElementBuilder OverwriteValueInExcelExport(string[,] excelValue)
        {
            overwriteValueInExcelExport=excelValue;

            return this;
        }

        /// <summary>
        /// Order matters. The renderer, margin and padding are set before the cell reaches the
        /// table. Alignment and borders read cell.GetCol(), the column index iText assigns once the
        /// cell is added, so they run after AddCell.
        /// </summary>
        public ITableBuilder Build()
        {
            // A block element carries no plain text, so without an override the export receives an
            // empty string.
            if(overwriteValueInExcelExport == null)
            {
                overwriteValueInExcelExport=new string[1, 1];
                overwriteValueInExcelExport[0, 0]="";
            }

            tableBuilder.ExcelExport.SetExcelValue(overwriteValueInExcelExport, rowSpan, columnSpan);

            cell=new CellAlignment(rowSpan, columnSpan);

            if(backgroundColor != null)
            {
                cell.SetBackgroundColor(backgroundColor);
            }

            cell.Add(blockElement);

            SetRender();

            margin.NotConstructorElement(cell);
            padding.NotConstructorElement(cell);

            tableBuilder.AddCell(cell);

            SetVerticalAlignment();
            SetHorizontalAlignment();

            SetBorders();

            if(cellHeight.HasValue)
            {
                cell.SetHeight((float) cellHeight.Value);
            }

            return tableBuilder;
        }

        public ICellToBlockElementBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
        {
            textAlignment=horizontalAlignment;

            return this;
        }

        public ICellToBlockElementBuilder VerticalAlignment(VerticalAlignment inputVerticalAlignment)
        {
            verticalAlignment=inputVerticalAlignment;
            return this;
        }

        private void SetRender()
        {
            // True while the table header is not complete. Spanning cells get the row-span
            // renderer only once the header is complete; every other cell gets the action renderer
            // with this flag.
            bool hasNoHeader = !tableBuilder.Header.IsComplete;

            if(1 < rowSpan && !hasNoHeader)
            {
                cell.SetNextRenderer(new CellRowSpanRenderer(cell, Common.Fonts.Regular, action.Cast<IPdfBuilder>(pdfBuilder), tableBuilder, false));
                return;
            }

            cell.SetNextRenderer(new CellActionRenderer(cell, action.Cast<IPdfBuilder>(pdfBuilder), tableBuilder, hasNoHeader));
        }

        private void SetHorizontalAlignment()
        {
            if(textAlignment != HorizontalAlignment.NotSpecified)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
                return;
            }

            // Cells spanning several columns are centred unless an alignment was given explicitly.
            if(1 < columnSpan)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(HorizontalAlignment.Center));
                return;
            }

            // A single-column cell with no explicit alignment inherits its column's alignment,
            // which is also stored back into textAlignment.
            textAlignment=tableBuilder.Columns[cell.GetCol()].TextAlignment;

            cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
        }

        private void SetVerticalAlignment()
        {
            if(verticalAlignment != Enum.VerticalAlignment.NotSpecified)
            {
                cell.SetVerticalAlignment(Common.Conversion.VerticalAlignment(verticalAlignment));
                return;
            }

            // Reached only after VerticalAlignment(NotSpecified). Spanning rows are then centred
            // vertically, while single-row cells keep iText's default.
            if(1 < rowSpan)
            {
                cell.SetVerticalAlignment(iText.Layout.Properties.VerticalAlignment.MIDDLE);
            }
        }

        private void SetBorders()
        {
            // Starts with no border at all. Only left and right lines of width 0.3 are added, each
            // taken from the cell's own flag or else from its column's flag.
            cell.SetBorder(Border.NO_BORDER);

            if(columnLineLeft)
            {
                cell.SetBorderLeft(new SolidBorder(0.3f));
            }
            else
            {
                int col=cell.GetCol();

                if(tableBuilder.Columns[col].ColumnLineLeft)
                {
                    cell.SetBorderLeft(new SolidBorder(0.3f));
                }
            }

            if(columnLineRight)
            {
                cell.SetBorderRight(new SolidBorder(0.3f));
            }
            else
            {
                // The right line follows the last spanned column, so a cell at column 2 spanning 3
                // checks column 4.
                int col=cell.GetCol()+cell.GetColspan()-1;

                if(tableBuilder.Columns[col].ColumnLineRight)
                {
                    cell.SetBorderRight(new SolidBorder(0.3f));
                }
            }
        }

        public ICellToBlockElementBuilder Height(double height)
        {
            // The converted height is kept until Build, which applies it after the borders.
            cellHeight=(float) (height*Common.Conversion.PointToMillimeterFloat);
            return this;
        }

        private DeviceRgb backgroundColor;

        public ICellToBlockElementBuilder BackgroundColor(Enum.Color color)
        {
            backgroundColor=Common.Conversion.Color(color);
            return this;
        }

        public ICellToBlockElementBuilder BackgroundColor(string hexColor)
        {
            backgroundColor=Common.Conversion.HEXToRGB(hexColor);
            return this;
        }
    }
}
