// Stands in for iText 7 (itext.layout: iText.Layout.Element and the property containers), which no
// registry here serves. Elements hold properties and children; the renderers in Renderers.cs lay
// them out.
using System.Collections.Generic;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Borders;
using iText.Layout.Properties;
using iText.Layout.Renderer;

namespace iText.Layout
{
    /// <summary>
    /// Holds the layout model. Containers keep their properties in a dictionary keyed by Property,
    /// and renderers read it through IPropertyBag. Elements keep child lists, which
    /// CreateRendererSubTree turns into a renderer tree. Table places cells into a grid of rows in
    /// which each slot a cell covers points at that cell, and it keeps only the rows from
    /// RowWindowStart on that are not yet flushed.
    /// </summary>
    public interface IPropertyContainer
    {
    }

    /// <summary>Lets the renderers read the properties of any container.</summary>
    internal interface IPropertyBag
    {
        bool TryGet(Property property, out object value);
    }

    public abstract class ElementPropertyContainer<T> : IPropertyContainer, IPropertyBag where T : IPropertyContainer
    {
        internal readonly Dictionary<Property, object> Properties = new Dictionary<Property, object>();

        internal T Set(Property property, object value)
        {
            Properties[property] = value;
            return (T) (object) this;
        }

        internal bool TryGet(Property property, out object value) => Properties.TryGetValue(property, out value);

        bool IPropertyBag.TryGet(Property property, out object value) => TryGet(property, out value);

        public virtual T SetFont(PdfFont font) => Set(Property.Font, font);

        public virtual T SetFontSize(float fontSize) => Set(Property.FontSize, fontSize);

        public virtual T SetFontColor(Color fontColor) => Set(Property.FontColor, fontColor);

        public virtual T SetBold() => Set(Property.Bold, true);

        public virtual T SetItalic() => Set(Property.Italic, true);

        public virtual T SetUnderline() => Set(Property.Underline, true);

        public virtual T SetTextAlignment(TextAlignment? alignment) => Set(Property.TextAlignment, alignment);

        public virtual T SetHorizontalAlignment(HorizontalAlignment? horizontalAlignment) =>
            Set(Property.HorizontalAlignment, horizontalAlignment);

        public virtual T SetBackgroundColor(Color backgroundColor) => Set(Property.BackgroundColor, backgroundColor);

        public virtual T SetBorder(Border border)
        {
            Set(Property.BorderTop, border);
            Set(Property.BorderRight, border);
            Set(Property.BorderBottom, border);
            return Set(Property.BorderLeft, border);
        }

        public virtual T SetBorderLeft(Border border) => Set(Property.BorderLeft, border);

        public virtual T SetBorderRight(Border border) => Set(Property.BorderRight, border);

        public virtual T SetBorderTop(Border border) => Set(Property.BorderTop, border);

        public virtual T SetBorderBottom(Border border) => Set(Property.BorderBottom, border);

        /// <summary>A named destination at the element's place.</summary>
        public virtual T SetDestination(string destination) => Set(Property.Destination, destination);

        /// <summary>Placed with its lower-left corner at (left, bottom), not in the flow.</summary>
        public virtual T SetFixedPosition(float left, float bottom, float width)
        {
            Set(Property.FixedLeft, left);
            Set(Property.FixedBottom, bottom);
            return Set(Property.FixedWidth, width);
        }

        /// <summary>Moved by the offsets after layout: right by left (else left by right), down by top (else up by bottom).</summary>
        public virtual T SetRelativePosition(float left, float top, float right, float bottom)
        {
            Set(Property.RelativeLeft, left);
            Set(Property.RelativeTop, top);
            Set(Property.RelativeRight, right);
            return Set(Property.RelativeBottom, bottom);
        }

        public virtual T SetStrokeColor(Color strokeColor) => Set(Property.StrokeColor, strokeColor);

        public virtual T SetStrokeWidth(float strokeWidth) => Set(Property.StrokeWidth, strokeWidth);

        public virtual T SetTextRenderingMode(int textRenderingMode) => Set(Property.TextRenderingMode, textRenderingMode);
    }
}

namespace iText.Layout.Element
{
    public interface IElement : IPropertyContainer
    {
        IRenderer GetRenderer();

        IRenderer CreateRendererSubTree();

        void SetNextRenderer(IRenderer renderer);
    }

    public interface IBlockElement : IElement
    {
    }

    public interface ILeafElement : IElement
    {
    }

    public interface ILargeElement : IElement
    {
        bool IsComplete();

        void Complete();

        void FlushContent();

        void SetDocument(Document document);
    }

    public abstract class AbstractElement<T> : ElementPropertyContainer<T>, IElement where T : IElement
    {
        internal readonly List<IElement> Children = new List<IElement>();
        protected IRenderer nextRenderer;

        public virtual void SetNextRenderer(IRenderer renderer)
        {
            nextRenderer = renderer;
        }

        /// <summary>The renderer set by SetNextRenderer, once; it leaves its next one for the following call.</summary>
        public virtual IRenderer GetRenderer()
        {
            if (nextRenderer != null)
            {
                var renderer = nextRenderer;
                nextRenderer = nextRenderer.GetNextRenderer();
                return renderer;
            }

            return MakeNewRenderer();
        }

        public virtual IRenderer CreateRendererSubTree()
        {
            var renderer = GetRenderer();
            foreach (var child in Children)
            {
                renderer.AddChild(child.CreateRendererSubTree());
            }

            return renderer;
        }

        protected abstract IRenderer MakeNewRenderer();
    }

    public abstract class BlockElement<T> : AbstractElement<T>, IBlockElement where T : IElement
    {
        public virtual T SetMargin(float commonMargin)
        {
            SetMarginTop(commonMargin);
            SetMarginRight(commonMargin);
            SetMarginBottom(commonMargin);
            return SetMarginLeft(commonMargin);
        }

        public virtual T SetMarginTop(float value) => Set(Property.MarginTop, value);

        public virtual T SetMarginRight(float value) => Set(Property.MarginRight, value);

        public virtual T SetMarginBottom(float value) => Set(Property.MarginBottom, value);

        public virtual T SetMarginLeft(float value) => Set(Property.MarginLeft, value);

        public virtual T SetPadding(float commonPadding)
        {
            SetPaddingTop(commonPadding);
            SetPaddingRight(commonPadding);
            SetPaddingBottom(commonPadding);
            return SetPaddingLeft(commonPadding);
        }

        public virtual T SetPaddingTop(float value) => Set(Property.PaddingTop, value);

        public virtual T SetPaddingRight(float value) => Set(Property.PaddingRight, value);

        public virtual T SetPaddingBottom(float value) => Set(Property.PaddingBottom, value);

        public virtual T SetPaddingLeft(float value) => Set(Property.PaddingLeft, value);

        public virtual T SetVerticalAlignment(VerticalAlignment? verticalAlignment) =>
            Set(Property.VerticalAlignment, verticalAlignment);

        public virtual T SetWidth(float width) => Set(Property.Width, width);

        public virtual T SetHeight(float height) => Set(Property.Height, height);

        public virtual UnitValue GetWidth() =>
            TryGet(Property.Width, out var width) ? UnitValue.CreatePointValue((float) width) : null;
    }

    public class Paragraph : BlockElement<Paragraph>
    {
        internal readonly string Text;

        public Paragraph()
        {
        }

        /// <summary>
        /// iText's Paragraph(string) adds the text as a Text child element; here it is kept in a
        /// field and Children stays empty.
        /// </summary>
        public Paragraph(string text)
        {
            Text = text;
        }

        public virtual Paragraph Add(IBlockElement element)
        {
            Children.Add(element);
            return this;
        }

        public virtual Paragraph Add(Image image)
        {
            Children.Add(image);
            return this;
        }

        public virtual Paragraph SetMultipliedLeading(float leading) => Set(Property.Leading, leading);

        protected override IRenderer MakeNewRenderer() => new ParagraphRenderer(this);
    }

    public class Image : AbstractElement<Image>, ILeafElement
    {
        internal readonly ImageData Data;
        internal readonly PdfFormXObject Form;
        internal float? ScaledWidth;
        internal float? ScaledHeight;

        public Image(ImageData img)
        {
            Data = img;
        }

        public Image(PdfFormXObject xObject)
        {
            Form = xObject;
        }

        internal float ImageWidth => Form?.BBox.GetWidth() ?? Data.Width;

        internal float ImageHeight => Form?.BBox.GetHeight() ?? Data.Height;

        /// <summary>Scales, keeping the aspect ratio, to the largest size that fits the box.</summary>
        public virtual Image ScaleToFit(float fitWidth, float fitHeight)
        {
            var width = ImageWidth;
            var height = ImageHeight;
            if (width <= 0 || height <= 0)
            {
                return this;
            }

            var scale = System.Math.Min(fitWidth / width, fitHeight / height);
            ScaledWidth = width * scale;
            ScaledHeight = height * scale;
            return this;
        }

        /// <summary>Rotation in radians, counter-clockwise.</summary>
        public virtual Image SetRotationAngle(double radAngle) => Set(Property.RotationAngle, radAngle);

        public virtual Image SetMarginTop(float value) => Set(Property.MarginTop, value);

        public virtual Image SetMarginRight(float value) => Set(Property.MarginRight, value);

        public virtual Image SetMarginBottom(float value) => Set(Property.MarginBottom, value);

        public virtual Image SetMarginLeft(float value) => Set(Property.MarginLeft, value);

        public virtual Image SetMargins(float marginTop, float marginRight, float marginBottom, float marginLeft)
        {
            SetMarginTop(marginTop);
            SetMarginRight(marginRight);
            SetMarginBottom(marginBottom);
            return SetMarginLeft(marginLeft);
        }

        public virtual Image SetPaddingTop(float value) => Set(Property.PaddingTop, value);

        public virtual Image SetPaddingRight(float value) => Set(Property.PaddingRight, value);

        public virtual Image SetPaddingBottom(float value) => Set(Property.PaddingBottom, value);

        public virtual Image SetPaddingLeft(float value) => Set(Property.PaddingLeft, value);

        public virtual Image SetPaddings(float paddingTop, float paddingRight, float paddingBottom, float paddingLeft)
        {
            SetPaddingTop(paddingTop);
            SetPaddingRight(paddingRight);
            SetPaddingBottom(paddingBottom);
            return SetPaddingLeft(paddingLeft);
        }

        protected override IRenderer MakeNewRenderer() => new ImageRenderer(this);
    }

    public class AreaBreak : AbstractElement<AreaBreak>
    {
        internal readonly AreaBreakType Type;
        internal readonly PageSize PageSize;

        public AreaBreak(AreaBreakType? areaBreakType)
        {
            Type = areaBreakType ?? AreaBreakType.NEXT_AREA;
        }

        public AreaBreak(PageSize pageSize)
        {
            Type = AreaBreakType.NEXT_PAGE;
            PageSize = pageSize;
        }

        protected override IRenderer MakeNewRenderer() => null;
    }

    public class Cell : BlockElement<Cell>
    {
        private readonly int rowspan;
        private readonly int colspan;
        internal int Row;
        internal int Col;

        public Cell(int rowspan, int colspan)
        {
            this.rowspan = System.Math.Max(rowspan, 1);
            this.colspan = System.Math.Max(colspan, 1);
        }

        public Cell() : this(1, 1)
        {
        }

        public int GetRow() => Row;

        public int GetCol() => Col;

        public int GetRowspan() => rowspan;

        public int GetColspan() => colspan;

        public virtual Cell Add(IBlockElement element)
        {
            Children.Add(element);
            return this;
        }

        public virtual Cell Add(Image element)
        {
            Children.Add(element);
            return this;
        }

        /// <summary>A new cell with the same spans and properties, and the same content if includeContent.</summary>
        public virtual Cell Clone(bool includeContent)
        {
            var clone = new Cell(rowspan, colspan);
            foreach (var property in Properties)
            {
                clone.Properties[property.Key] = property.Value;
            }

            if (includeContent)
            {
                clone.Children.AddRange(Children);
            }

            return clone;
        }

        protected override IRenderer MakeNewRenderer() => new CellRenderer(this);
    }

    public class Table : BlockElement<Table>, ILargeElement
    {
        private readonly int numberOfColumns;
        internal readonly float[] ColumnWidths;
        private readonly bool isLarge;
        internal readonly List<Cell[]> Rows = new List<Cell[]>();
        internal int RowWindowStart;
        private int currentRow = -1;
        private int currentColumn;
        private Table header;
        private Table footer;
        private bool isComplete;
        private Document document;
        internal TableFlow Flow;

        public Table(int numColumns)
        {
            numberOfColumns = numColumns;
            isComplete = true;
        }

        /// <summary>Columns of the given widths in points; a large table is written row by row as it is flushed.</summary>
        public Table(float[] pointColumnWidths, bool largeTable)
        {
            numberOfColumns = pointColumnWidths.Length;
            ColumnWidths = (float[]) pointColumnWidths.Clone();
            isLarge = largeTable;
            isComplete = !largeTable;
        }

        internal bool IsLarge => isLarge;

        internal Table FooterTable => footer;

        public int GetNumberOfColumns() => numberOfColumns;

        /// <summary>The rows not yet flushed.</summary>
        public int GetNumberOfRows() => Rows.Count;

        public Table GetHeader() => header;

        public Table GetFooter() => footer;

        /// <summary>The cell whose top-left slot is (row, column) among the rows not yet flushed, else null.</summary>
        public Cell GetCell(int row, int column)
        {
            var index = row - RowWindowStart;
            if (index >= 0 && index < Rows.Count && column >= 0 && column < numberOfColumns)
            {
                var cell = Rows[index][column];
                if (cell != null && cell.GetRow() == row && cell.GetCol() == column)
                {
                    return cell;
                }
            }

            return null;
        }

        public Table AddHeaderCell(Cell headerCell)
        {
            header ??= NewPart();
            header.AddCell(headerCell);
            return this;
        }

        public Table AddFooterCell(Cell footerCell)
        {
            footer ??= NewPart();
            footer.AddCell(footerCell);
            return this;
        }

        private Table NewPart()
        {
            var part = ColumnWidths != null ? new Table(ColumnWidths, false) : new Table(numberOfColumns);
            foreach (var property in new[] {Property.Font, Property.FontSize, Property.FontColor})
            {
                if (Properties.TryGetValue(property, out var value))
                {
                    part.Properties[property] = value;
                }
            }

            return part;
        }

        public Table AddCell(Cell cell)
        {
            if (currentRow < 0)
            {
                currentRow = 0;
            }

            // Slots are taken row by row; a slot covered by a rowspan from above is skipped.
            while (true)
            {
                EnsureRow(currentRow);
                if (currentColumn + cell.GetColspan() > numberOfColumns)
                {
                    currentRow++;
                    currentColumn = 0;
                    continue;
                }

                var free = true;
                for (var c = currentColumn; c < currentColumn + cell.GetColspan(); c++)
                {
                    if (Rows[currentRow - RowWindowStart][c] != null)
                    {
                        free = false;
                        break;
                    }
                }

                if (free)
                {
                    break;
                }

                currentColumn++;
            }

            cell.Row = currentRow;
            cell.Col = currentColumn;
            for (var r = currentRow; r < currentRow + cell.GetRowspan(); r++)
            {
                EnsureRow(r);
                for (var c = currentColumn; c < currentColumn + cell.GetColspan(); c++)
                {
                    Rows[r - RowWindowStart][c] = cell;
                }
            }

            currentColumn += cell.GetColspan();
            return this;
        }

        private void EnsureRow(int row)
        {
            while (row - RowWindowStart >= Rows.Count)
            {
                Rows.Add(new Cell[numberOfColumns]);
            }
        }

        public Table StartNewRow()
        {
            if (currentRow < 0 || currentColumn > 0)
            {
                currentRow++;
            }

            currentColumn = 0;
            return this;
        }

        /// <summary>The cells whose top-left slot lies in the window, row by row.</summary>
        internal List<Cell> CellsOfRows(int fromRow, int toRowExclusive)
        {
            var cells = new List<Cell>();
            for (var r = fromRow; r < toRowExclusive; r++)
            {
                for (var c = 0; c < numberOfColumns; c++)
                {
                    var cell = GetCell(r, c);
                    if (cell != null)
                    {
                        cells.Add(cell);
                    }
                }
            }

            return cells;
        }

        /// <summary>The first row of the window that a rowspan still open at the current row doesn't cross.</summary>
        internal int CompleteRowsEnd(bool all)
        {
            var end = all ? RowWindowStart + Rows.Count : System.Math.Min(currentRow, RowWindowStart + Rows.Count);
            if (all)
            {
                return end;
            }

            for (var r = RowWindowStart; r < end; r++)
            {
                foreach (var cell in Rows[r - RowWindowStart])
                {
                    if (cell != null && cell.GetRow() + cell.GetRowspan() > end)
                    {
                        end = System.Math.Min(end, cell.GetRow());
                    }
                }
            }

            return end;
        }

        internal void RemoveRows(int toRowExclusive)
        {
            var count = System.Math.Min(toRowExclusive - RowWindowStart, Rows.Count);
            if (count > 0)
            {
                Rows.RemoveRange(0, count);
                RowWindowStart += count;
            }
        }

        public bool IsComplete() => isComplete;

        public void SetDocument(Document document)
        {
            this.document = document;
        }

        internal Document GetDocument() => document;

        /// <summary>Writes the complete rows added since the last flush, for a large table in a document.</summary>
        public void FlushContent()
        {
            if (isLarge && document != null && !isComplete)
            {
                document.FlushTable(this, false);
            }
        }

        /// <summary>The last rows and the footer are written; the table is finished.</summary>
        public void Complete()
        {
            if (isComplete)
            {
                return;
            }

            isComplete = true;
            if (document != null)
            {
                document.FlushTable(this, true);
            }
        }

        protected override IRenderer MakeNewRenderer() => new TableRenderer(this);
    }
}
