// Stands in for iText 7 (itext.layout: iText.Layout.Document, Canvas, RootElement and their root
// renderers), which no registry here serves. Elements are laid out as they are added and drawn at
// once on the page (or canvas) they land on; a block that doesn't fit starts a new page, a table
// goes row by row and repeats its header (and footer) on each page.
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Properties;
using iText.Layout.Renderer;

namespace iText.Layout
{
    /// <summary>
    /// Flows each added element into the current area of a page or canvas and draws it at once. A
    /// block that overflows a page that already holds content is laid out again on the next page. A
    /// fixed-position element is placed outside the flow. A table goes through a TableFlow that
    /// places blocks of rows and draws its header and footer again on each page. Document keeps one
    /// PdfCanvas per page and makes pages as they are needed, while a Canvas has one fixed area.
    /// </summary>
    public abstract class RootElement<T> : ElementPropertyContainer<T> where T : IPropertyContainer
    {
        internal abstract RootElementRenderer Root { get; }

        public virtual RootRenderer GetRenderer() => Root;

        public virtual T Add(IBlockElement element)
        {
            Root.AddElement(element);
            return (T) (object) this;
        }

        public virtual T Add(Image image)
        {
            Root.AddElement(image);
            return (T) (object) this;
        }
    }

    public class Document : RootElement<Document>
    {
        private readonly PdfDocument pdfDocument;
        private readonly DocumentRenderer renderer;
        private float leftMargin = 36;
        private float rightMargin = 36;
        private float topMargin = 36;
        private float bottomMargin = 36;
        private bool closed;

        public Document(PdfDocument pdfDoc, PageSize pageSize)
        {
            pdfDocument = pdfDoc;
            pdfDocument.SetDefaultPageSize(pageSize);
            renderer = new DocumentRenderer(this);
        }

        public Document(PdfDocument pdfDoc) : this(pdfDoc, pdfDoc.GetDefaultPageSize())
        {
        }

        internal override RootElementRenderer Root => renderer;

        public PdfDocument GetPdfDocument() => pdfDocument;

        public virtual Document Add(AreaBreak areaBreak)
        {
            CheckClosingStatus();
            renderer.AddAreaBreak(areaBreak);
            return this;
        }

        public override Document Add(IBlockElement element)
        {
            CheckClosingStatus();
            return base.Add(element);
        }

        public float GetLeftMargin() => leftMargin;

        public float GetRightMargin() => rightMargin;

        public float GetTopMargin() => topMargin;

        public float GetBottomMargin() => bottomMargin;

        public void SetLeftMargin(float margin) => leftMargin = margin;

        public void SetRightMargin(float margin) => rightMargin = margin;

        public void SetTopMargin(float margin) => topMargin = margin;

        public void SetBottomMargin(float margin) => bottomMargin = margin;

        public void SetMargins(float topMargin, float rightMargin, float bottomMargin, float leftMargin)
        {
            this.topMargin = topMargin;
            this.rightMargin = rightMargin;
            this.bottomMargin = bottomMargin;
            this.leftMargin = leftMargin;
        }

        /// <summary>The page without its margins.</summary>
        public Rectangle GetPageEffectiveArea(PageSize pageSize)
        {
            return new Rectangle(pageSize.GetLeft() + leftMargin, pageSize.GetBottom() + bottomMargin,
                pageSize.GetWidth() - leftMargin - rightMargin, pageSize.GetHeight() - bottomMargin - topMargin);
        }

        protected internal void CheckClosingStatus()
        {
            if (closed)
            {
                throw new System.InvalidOperationException("Document was closed. It is impossible to execute action.");
            }
        }

        internal void FlushTable(Table table, bool all)
        {
            renderer.FlushTable(table, all);
        }

        /// <summary>Finishes an unfinished large table and writes the file.</summary>
        public void Close()
        {
            renderer.Finish();
            pdfDocument.Close();
            closed = true;
        }
    }

    public class Canvas : RootElement<Canvas>
    {
        private readonly CanvasRenderer renderer;

        public Canvas(PdfCanvas pdfCanvas, Rectangle rootArea)
        {
            renderer = new CanvasRenderer(this, pdfCanvas, rootArea);
        }

        public Canvas(PdfFormXObject formXObject, PdfDocument pdfDocument) : this(new PdfCanvas(formXObject, pdfDocument), formXObject.BBox)
        {
        }

        internal override RootElementRenderer Root => renderer;
    }
}

namespace iText.Layout.Renderer
{
    /// <summary>What Document and Canvas share: flowing blocks into the current area and drawing them.</summary>
    public abstract class RootElementRenderer : RootRenderer
    {
        private protected bool areaEmpty = true;

        private protected RootElementRenderer(IPropertyContainer modelElement) : base(modelElement)
        {
        }

        public override IRenderer GetNextRenderer() => this;

        private protected abstract PdfDocument PdfDocument { get; }

        private protected abstract PdfCanvas CanvasOfCurrentArea();

        /// <summary>Moves to a new area; a canvas has none and keeps its own.</summary>
        private protected virtual bool NextArea(PageSize pageSize) => false;

        private protected DrawContext DrawContext() => new DrawContext(PdfDocument, CanvasOfCurrentArea());

        internal void AddElement(IElement element)
        {
            if (element is Table table && (table.IsLarge || this is DocumentRenderer))
            {
                if (table.IsLarge && !table.IsComplete())
                {
                    if (this is DocumentRenderer documentRenderer)
                    {
                        table.SetDocument(documentRenderer.Document);
                        documentRenderer.OpenTables.Add(table);
                    }

                    table.Flow = null;
                    FlushTable(table, false);
                    return;
                }

                table.Flow = null;
                FlushTable(table, true);
                return;
            }

            var area = GetCurrentArea();
            var renderer = element.CreateRendererSubTree();
            renderer.SetParent(this);
            if (renderer is AbstractRenderer abstractRenderer && abstractRenderer.GetOwnProp(Property.FixedLeft) is float left)
            {
                var bottom = abstractRenderer.Float(Property.FixedBottom);
                var width = abstractRenderer.Float(Property.FixedWidth);
                renderer.Layout(new LayoutContext(new LayoutArea(area.GetPageNumber(), new Rectangle(left, bottom, width, 1e6f))));
                renderer.Move(0, bottom - renderer.GetOccupiedArea().GetBBox().GetBottom());
                renderer.Draw(DrawContext());
                return;
            }

            var height = Place(renderer, area);
            // A block taller than a whole area, or any overflowing block in a Canvas, is drawn
            // where it lands and runs past the area's bottom; iText splits a paragraph or table
            // across areas instead.
            if (height > area.GetBBox().GetHeight() + 0.01f && !areaEmpty && NextArea(null))
            {
                area = GetCurrentArea();
                height = Place(renderer, area);
            }

            renderer.Draw(DrawContext());
            Consume(height);
        }

        private static float Place(IRenderer renderer, LayoutArea area)
        {
            var result = renderer.Layout(new LayoutContext(new LayoutArea(area.GetPageNumber(), area.GetBBox().Clone())));
            return result.GetOccupiedArea().GetBBox().GetHeight();
        }

        private protected void Consume(float height)
        {
            var bBox = GetCurrentArea().GetBBox();
            bBox.SetHeight(bBox.GetHeight() - height);
            areaEmpty = false;
        }

        // ----- tables, row by row -----

        internal void FlushTable(Table table, bool all)
        {
            var flow = table.Flow;
            if (flow == null)
            {
                flow = table.Flow = StartTable(table);
            }

            var end = table.CompleteRowsEnd(all);
            foreach (var block in flow.Renderer.MeasureRows(table, table.RowWindowStart, end, flow.Widths))
            {
                PlaceRows(flow, block);
            }

            if (table.IsLarge)
            {
                // Only a large table lets go of the rows it has written; a plain one keeps them.
                table.RemoveRows(end);
            }

            if (all)
            {
                if (!flow.HeaderOnPage)
                {
                    DrawPart(flow, table.GetHeader());
                }

                DrawPart(flow, table.FooterTable);
                Consume(flow.Renderer.Float(Property.MarginBottom));
                table.Flow = null;
            }
        }

        private TableFlow StartTable(Table table)
        {
            var renderer = (TableRenderer) table.CreateRendererSubTree();
            renderer.SetParent(this);
            var area = GetCurrentArea();
            var box = area.GetBBox();
            var available = box.GetWidth() - renderer.Float(Property.MarginLeft) - renderer.Float(Property.MarginRight);
            var widths = renderer.ColumnWidths(available);
            var tableWidth = widths.Sum();
            var x = box.GetLeft() + renderer.Float(Property.MarginLeft);
            switch (renderer.GetProp(Property.HorizontalAlignment) as HorizontalAlignment?)
            {
                case HorizontalAlignment.CENTER:
                    x += (available - tableWidth) / 2;
                    break;
                case HorizontalAlignment.RIGHT:
                    x += available - tableWidth;
                    break;
            }

            var marginTop = renderer.Float(Property.MarginTop);
            box.SetHeight(box.GetHeight() - marginTop);
            return new TableFlow {Renderer = renderer, Widths = widths, X = x, Page = area.GetPageNumber()};
        }

        private float PartHeight(TableFlow flow, Table part) =>
            flow.Renderer.Blocks(part, flow.Widths).Sum(b => b.Height);

        /// <summary>Header and footer heights, measured once per table: they are complete before its rows are written.</summary>
        private (float Header, float Footer) PartHeights(TableFlow flow, Table table)
        {
            flow.PartHeights ??= (PartHeight(flow, table.GetHeader()), PartHeight(flow, table.FooterTable));
            return flow.PartHeights.Value;
        }

        private void PlaceRows(TableFlow flow, RowBlock block)
        {
            var table = (Table) flow.Renderer.GetModelElement();
            var (headerHeight, footer) = PartHeights(flow, table);
            if (flow.Page != GetCurrentArea().GetPageNumber())
            {
                flow.HeaderOnPage = false;
                flow.Page = GetCurrentArea().GetPageNumber();
            }

            var header = flow.HeaderOnPage ? 0 : headerHeight;
            var needed = header + block.Height + footer;
            var pageHasRows = flow.RowsOnPage > 0 || !areaEmpty && !flow.HeaderOnPage;
            if (needed > GetCurrentArea().GetBBox().GetHeight() + 0.01f && pageHasRows)
            {
                if (flow.RowsOnPage > 0)
                {
                    DrawPart(flow, table.FooterTable);
                }

                if (NextArea(null))
                {
                    flow.HeaderOnPage = false;
                    flow.RowsOnPage = 0;
                    flow.Page = GetCurrentArea().GetPageNumber();
                }
            }

            if (!flow.HeaderOnPage)
            {
                DrawPart(flow, table.GetHeader());
                flow.HeaderOnPage = true;
            }

            DrawBlock(flow, block);
            flow.RowsOnPage++;
        }

        private void DrawPart(TableFlow flow, Table part)
        {
            foreach (var block in flow.Renderer.Blocks(part, flow.Widths))
            {
                DrawBlock(flow, block);
            }
        }

        private void DrawBlock(TableFlow flow, RowBlock block)
        {
            var area = GetCurrentArea();
            flow.Renderer.PlaceBlock(block, flow.X, area.GetBBox().GetTop(), flow.Widths, area.GetPageNumber());
            TableRenderer.DrawBlock(block, DrawContext());
            Consume(block.Height);
        }
    }

    internal sealed class TableFlow
    {
        internal TableRenderer Renderer;
        internal float[] Widths;
        internal float X;
        internal int Page;
        internal bool HeaderOnPage;
        internal int RowsOnPage;
        internal (float Header, float Footer)? PartHeights;
    }

    public class DocumentRenderer : RootElementRenderer
    {
        private readonly Dictionary<PdfPage, PdfCanvas> canvases = new Dictionary<PdfPage, PdfCanvas>();
        internal readonly List<Table> OpenTables = new List<Table>();

        public DocumentRenderer(Document document) : base(document)
        {
        }

        internal Document Document => (Document) modelElement;

        private protected override PdfDocument PdfDocument => Document.GetPdfDocument();

        internal override void UpdateCurrentArea()
        {
            MoveToPage(null);
        }

        /// <summary>The next page (made if missing, which raises its page events) becomes the current area.</summary>
        private void MoveToPage(PageSize pageSize)
        {
            var number = (currentArea?.GetPageNumber() ?? 0) + 1;
            var pdf = PdfDocument;
            while (pdf.GetNumberOfPages() < number)
            {
                pdf.AddNewPage(pageSize ?? pdf.GetDefaultPageSize());
            }

            var page = pdf.GetPage(number);
            currentArea = new LayoutArea(number, Document.GetPageEffectiveArea(new PageSize(page.GetPageSize())));
            areaEmpty = true;
        }

        private protected override bool NextArea(PageSize pageSize)
        {
            MoveToPage(pageSize);
            return true;
        }

        internal void AddAreaBreak(AreaBreak areaBreak)
        {
            GetCurrentArea();
            // Every area break moves to the next page here, whatever its type, while iText's
            // AreaBreakType.LAST_PAGE goes to the document's last page. The break's page size is
            // used only when that page has to be made, so an existing page keeps its size.
            MoveToPage(areaBreak.PageSize);
        }

        private protected override PdfCanvas CanvasOfCurrentArea()
        {
            var page = PdfDocument.GetPage(GetCurrentArea().GetPageNumber());
            if (!canvases.TryGetValue(page, out var canvas))
            {
                canvases[page] = canvas = new PdfCanvas(page);
            }

            return canvas;
        }

        internal void Finish()
        {
            foreach (var table in OpenTables.ToList())
            {
                table.Complete();
            }
        }
    }

    public class CanvasRenderer : RootElementRenderer
    {
        private readonly PdfCanvas pdfCanvas;
        private readonly Rectangle rootArea;

        public CanvasRenderer(Canvas canvas, PdfCanvas pdfCanvas, Rectangle rootArea) : base(canvas)
        {
            this.pdfCanvas = pdfCanvas;
            this.rootArea = rootArea;
        }

        private protected override PdfDocument PdfDocument => pdfCanvas.GetDocument();

        internal override void UpdateCurrentArea()
        {
            currentArea = new LayoutArea(0, rootArea.Clone());
            areaEmpty = true;
        }

        private protected override PdfCanvas CanvasOfCurrentArea() => pdfCanvas;
    }
}
