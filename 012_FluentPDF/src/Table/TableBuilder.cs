/*
 * Collects the columns, cells, lines and settings of one table through a fluent interface and
 * turns them into an iText table. Build returns the table as a block element, and AddToDocument
 * writes it to the document. The iText table is created lazily by SetTable from the column
 * builder, which is why nearly every entry point calls SetTable first. Cells go to the header
 * until HeaderComplete is called, then to the footer once BeginFooter has been called, and
 * otherwise to the body. The cell renderers share state through this object while the table is
 * drawn: TableLines, RowSpanInformation, ExcelExport, IsFirstCell and the page counters are read
 * and written during drawing.
 */
using FluentPDF.Action;
using FluentPDF.Action.Excel.Excel;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Table.Canvas;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Cell.RowSpan;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Table.Renders;
using iText.Kernel.Geom;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Renderer;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FluentPDF.Table
{
    internal class TableBuilder : ITableBuilder, IBoxExcelExport<ITableBuilder>
    {
        public CanvasBuilder Canvas { get; }
        public bool NoPageBreak { get; set; }

        /// <summary>
        /// Copied from the iText table by SetTable; it stays 0 until the table exists.
        /// </summary>
        internal int NumberOfColumns;
        private readonly ColumnBuilder columnBuilder;
        internal readonly List<Column.Column> Columns;

        private readonly CanvasObjectBuilder<ITableCanvasBuilder> canvasObjectBuilder;
        internal readonly CanvasObject CanvasObject;

        /// <summary>
        /// Null until the first SetTable call, then created once and reused for the builder's
        /// lifetime.
        /// </summary>
        internal iText.Layout.Element.Table Table;

        private readonly HorizontalLineBuilder horizontalLineBuilder;
        /// <summary>
        /// Decides in AddToDocumentHere whether the table is written to the document directly or
        /// only built.
        /// </summary>
        internal bool IsOnCanvas;

        internal FontSize DefaultFontSize = FontSize.Scriptsize;

        /// <summary>
        /// Whether the first cell of the table is yet to be drawn
        /// </summary>
        public bool IsFirstCell { get; set; } = true;
        public string ReferenceName { get; set; }

        /// <summary>
        /// The page on which the table was first drawn
        /// </summary>
        internal int StartPage;

        /// <summary>
        /// The page on which the table was last drawn
        /// </summary>
        internal int TablePageCurrent { get; set; } = -1;

        //Important write before every autocompletion function 
        //(for example before hooking into Draw in CellRowSpanRender to get the complete boundingBox of the table)
        internal bool CompleteTable;
        public List<ITableLine> TableLines { get; set; } = new List<ITableLine>();
        public List<CellActionRenderer> Actions = new List<CellActionRenderer>();

        internal readonly TableHeader Header;
        /// <summary>
        /// Set by BeginFooter and never cleared, so every later cell added after the header is
        /// complete goes to the footer.
        /// </summary>
        private bool beginFooter;
        private readonly MarginBuilder<ITableBuilder, iText.Layout.Element.Table> margin;
        private readonly PaddingBuilder<ITableBuilder, iText.Layout.Element.Table> padding;

        public TableBuilder(CanvasObject canvasObject, List<Column.Column> columns, ColumnBuilder columnBuilder,
            string layerName, CanvasObjectBuilder<ITableCanvasBuilder> canvasObjectBuilder)
        {
            this.canvasObjectBuilder = canvasObjectBuilder;
            margin = new MarginBuilder<ITableBuilder, iText.Layout.Element.Table>(this);
            padding = new PaddingBuilder<ITableBuilder, iText.Layout.Element.Table>(this);

            CanvasObject = canvasObject;
            Columns = columns;
            this.columnBuilder = columnBuilder;
            LayerName = layerName;

            PdfBuilder = canvasObject.PdfBuilder;
            Canvas = canvasObject.CanvasBuilder;

            horizontalLineBuilder = new HorizontalLineBuilder(this);

            Header = new TableHeader(this);

            RowSpanInformation = new RowSpanInformation(this);

            ExcelExport = new ExcelTableExport<ITableBuilder>(this);

            // With a canvas object, TablePageCurrent starts at the current tooltip page. Otherwise
            // it stays -1, and the first DefaultCellRender replaces it with StartPage.
            if (CanvasObject != null)
            {
                TablePageCurrent = ToolTips.PageNumber;
            }

            NoPageBreak = false;
        }

        public IPdfBuilder PdfBuilder { get; }
        public string LayerName { get; }
        public RowSpanInformation RowSpanInformation { get; set; }
        public ExcelTableExport<ITableBuilder> ExcelExport { get; set; }

        public IMarginBuilder<ITableBuilder> Margin => margin;

        public IPaddingBuilder<ITableBuilder> Padding => padding;

        /// <summary>
        /// Each line and cell method calls SetTable first so the iText table exists before anything
        /// is attached to it.
        /// </summary>
        public ITableBuilder AddTopLine()
        {
            SetTable();
            return horizontalLineBuilder.AddTopLine();
        }

        public ITableBuilder AddBottomLine()
        {
            SetTable();
            return horizontalLineBuilder.AddBottomLine();
        }

        public ITableBuilder AddMidLine()
        {
            SetTable();
            return horizontalLineBuilder.AddMidLine();
        }

        public IStartIndexBuilder AddLineBetween()
        {
            SetTable();
            return horizontalLineBuilder.AddLineBetween();
        }

        public ICellToDefaultBuilder AddCell(string text)
        {
            SetTable();
            return new CellToBuilder(this, PdfBuilder, text);
        }

        public ICellToDefaultBuilder AddCell(double value)
        {
            SetTable();
            return new CellToBuilder(this, PdfBuilder, value);
        }

        /// <summary>
        /// Copies the builder's current text and defers to the string overload; a null argument
        /// throws NullReferenceException.
        /// </summary>
        public ICellToDefaultBuilder AddCell(StringBuilder text)
        {
            SetTable();
            return AddCell(text.ToString());
        }

        public ICellToBlockElementBuilder AddCell(IBlockElement blockElement)
        {
            SetTable();
            return new CellToBlockElementBuilder(this, PdfBuilder, blockElement);
        }

        public ICellToBlockElementBuilder AddCell(BlockElementAction blockElement)
        {
            SetTable();
            return new CellToBlockElementBuilder(this, PdfBuilder, blockElement);
        }

        public ITableBuilder SkipCells(int numberOfCellsToSkip = 1)
        {
            SetTable();
            // A skip is one blank cell spanning the requested columns. For example, SkipCells(3)
            // adds a single empty cell three columns wide, and the default skips one column.
            AddCell("").ColumnSpan(numberOfCellsToSkip).Build();
            return this;
        }

        public ITableBuilder NewRow()
        {
            SetTable();
            // New-row bookkeeping in the Excel export and the current table part happens before
            // flushing what has been added so far.
            StartNewRow();
            FlushContent();
            return this;
        }

        public IExcelTableExport<ITableBuilder> AddExcelExport()
        {
            // Once IsAdded is set, every drawn DefaultCellRender passes its cell's left-top corner
            // to ExcelExport.Build.
            ExcelExport.IsAdded = true;
            return ExcelExport;
        }

        /// <summary>
        /// Sets the alignment of the Table relative to the page width.
        /// </summary>
        public ITableBuilder HorizontalAlignment(HorizontalAlignment inputHorizontalAlignment)
        {
            SetHorizontalAlignment = inputHorizontalAlignment;
            return this;
        }

        /// <summary>
        /// Sets the vertical alignment of the table relative to the page.
        /// </summary>
        public ITableBuilder VerticalAlignment(VerticalAlignment verticalAlignment)
        {
            SetVerticalAlignment = verticalAlignment;
            return this;
        }

        public ITableBuilder SetBuildReference(string referenceName)
        {
            // Delegated to the canvas object builder. It is separate from ReferenceTo, whose
            // ReferenceName makes the first drawn cell create a destination.
            canvasObjectBuilder.SetBuildReference(referenceName);
            return this;
        }

        public ITableBuilder DefaultTextSize(FontSize fontSize)
        {
            DefaultFontSize = fontSize;
            return this;
        }

        public ITableBuilder HeaderComplete()
        {
            // From now on AddCell sends cells to the footer or body, and GetTablePart returns the
            // body table.
            Header.IsComplete = true;
            return this;
        }

        public ITableBuilder BeginFooter()
        {
            beginFooter = true;
            return this;
        }

        public IBlockElement Build()
        {
            SetTable();
            // Padding, margin and alignments are applied to the table here, but it is not added to
            // the document.
            padding.NotConstructorElement(Table);
            margin.NotConstructorElement(Table);
            Table.SetHorizontalAlignment(Conversion.HorizontalAlignment(SetHorizontalAlignment));
            Table.SetVerticalAlignment(Conversion.VerticalAlignment(SetVerticalAlignment));
            return Table;
        }

        /// <summary>
        /// Constructs the built block element to the position in the fluent interface and adds it to the document
        /// </summary>
        /// <returns>An IPdfBuilder for chaining further document actions.</returns>
        public IPdfBuilder AddToDocumentHere()
        {
            SetTable();
            // A table not on a canvas is written out now. A table on a canvas is only built, and
            // the PDF builder is returned for chaining.
            if (!IsOnCanvas)
            {
                return AddToDocument();
            }

            Build();
            return PdfBuilder;
        }

        /// <summary>
        /// Constructs the built table and adds it to the document.
        /// </summary>
        /// <returns>An IPdfBuilder for chaining further document actions.</returns>
        public IPdfBuilder AddToDocument()
        {
            ToolTips.AddTable(this);

            SetTable();

            padding.NotConstructorElement(Table);
            margin.NotConstructorElement(Table);

            // StartPage is captured before layout, so renderers that find TablePageCurrent still
            // at -1 can reset it to this page.
            StartPage = TablePageCurrent;

            // A layer name that is null, empty or only whitespace means no layer is opened.
            var layerBeingUsed = !string.IsNullOrWhiteSpace(LayerName);

            if (layerBeingUsed)
            {
                Canvas.LayerService.BeginLayer(LayerName);
            }

            Table.SetHorizontalAlignment(Conversion.HorizontalAlignment(SetHorizontalAlignment));
            Table.SetVerticalAlignment(Conversion.VerticalAlignment(SetVerticalAlignment));
            // If any column has a width of zero or less, the table is added to the document in one
            // call and the row-span pass is skipped.
            if (Columns.Any(column => column.Width <= 0))
            {
                PdfBuilder.Document.Add(Table);
                CompleteTable = true;

                if (layerBeingUsed)
                {
                    Canvas.LayerService.ForceEndLayer();
                }

                return PdfBuilder;
            }

            // With all widths positive the table is completed instead of added here. CompleteTable
            // is set before RowSpanInformation.AddCellWithRowSpan runs.
            Table.Complete();
            CompleteTable = true;
            RowSpanInformation.AddCellWithRowSpan();

            if (layerBeingUsed)
            {
                // The layer opened above is closed on both return paths.
                Canvas.LayerService.ForceEndLayer();
            }

            return PdfBuilder;
        }

        public void AddCell(iText.Layout.Element.Cell cell)
        {
            SetTable();

            // The header check comes first, so cells go to the header until HeaderComplete even if
            // BeginFooter was called earlier.
            if (!Header.IsComplete)
            {
                Table.AddHeaderCell(cell);
                return;
            }

            if (beginFooter)
            {
                Table.AddFooterCell(cell);
                return;
            }

            Table.AddCell(cell);
        }

        //Before table contents are stored:
        internal void StartNewRow()
        {
            ExcelExport.ExportToJavascriptArray.StartNewRow();
            SetTable();
            GetTablePart().StartNewRow();
        }

        /// <summary>
        /// Used when header and normal table share one rectangle.
        /// It flushes all contents added after StartNewRow()
        /// </summary>
        internal void FlushContent()
        {
            SetTable();
            padding.NotConstructorElement(Table);
            margin.NotConstructorElement(Table);
            GetTablePart().FlushContent();
        }

        /// <summary>
        /// Calculates the size of the current table in mm. Could differ from the actual table size due bad table width planning.
        /// </summary>
        /// <returns></returns>
        internal PdfPoint GetSize()
        {
            SetTable();
            // Lays out a separate renderer tree in a 100000 by 100000 point area, so the table is
            // measured without page breaks. Parenting it to the document renderer lets
            // document-level properties apply. The occupied box is then scaled by the reciprocal
            // of Conversion.PointToMillimeter.
            var tableSubTreeLayout =
                Table.CreateRendererSubTree().SetParent(PdfBuilder.Document.GetRenderer()).Layout(
                    new LayoutContext(new LayoutArea(0, new PageSize(100000, 100000))));
            var tableBoundingBox = tableSubTreeLayout.GetOccupiedArea().GetBBox();
            return new PdfPoint(tableBoundingBox.GetWidth(), tableBoundingBox.GetHeight())
                .Scale(1.0 / Conversion.PointToMillimeter);
        }

        /// <summary>
        /// Depending on the header builder state, newCells shall be added to the header or the body.
        /// </summary>
        /// <returns></returns>
        private iText.Layout.Element.Table GetTablePart()
        {
            // Header.IsComplete is checked first, so once the header is done rows go to the body
            // even when a header exists. While the header is being filled and a header table
            // exists, rows go to that header.
            if (Header.IsComplete || GetHeader() == null)
            {
                return Table;
            }

            return GetHeader();
        }

        private void SetTable()
        {
            // This early return makes SetTable idempotent, so repeated calls never replace a table
            // that already holds cells.
            if (Table != null)
            {
                return;
            }

            Table = columnBuilder.CreateTable();
            NumberOfColumns = Table.GetNumberOfColumns();
        }

        private iText.Layout.Element.Table GetHeader()
        {
            return Table.GetHeader();
        }

        /// <summary>
        /// Counts the column definitions passed in, not NumberOfColumns from the iText table.
        /// </summary>
        public int ColumnSize()
        {
            return Columns.Count;
        }

        public double GetWidth()
        {
            SetTable();
            // While the header is still being filled, this is the header's width rather than the
            // body's.
            return GetTablePart().GetWidth().GetValue();
        }

        public ITableBuilder GetBuilder()
        {
            return this;
        }

        public ITableBuilder ReferenceTo(string referenceName)
        {
            ReferenceName = referenceName;
            return this;
        }

        /// <summary>
        /// Defaults used by Build and AddToDocument unless changed: bottom vertical alignment and
        /// centred horizontal alignment.
        /// </summary>
        internal VerticalAlignment SetVerticalAlignment = Enum.VerticalAlignment.Bottom;
        internal HorizontalAlignment SetHorizontalAlignment = Enum.HorizontalAlignment.Center;
    }
}
