// Stands in for iText 7 (itext.layout: iText.Layout.Renderer), which no registry here serves.
// A plain layout engine of its own: blocks stacked top-down in the area they are given, paragraphs
// word-wrapped, tables row by row, cells of the full row height with vertical alignment. No
// hyphenation, floats or row splitting. Coordinates keep iText's origin at the bottom left.
using System;
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Properties;

namespace iText.Layout.Renderer
{
    public interface IRenderer
    {
        void AddChild(IRenderer renderer);

        LayoutResult Layout(LayoutContext layoutContext);

        void Draw(DrawContext drawContext);

        LayoutArea GetOccupiedArea();

        IRenderer SetParent(IRenderer parent);

        IRenderer GetParent();

        IPropertyContainer GetModelElement();

        IRenderer GetNextRenderer();

        void Move(float dxRight, float dyUp);
    }

    public class DrawContext
    {
        private readonly PdfDocument document;
        private readonly PdfCanvas canvas;

        public DrawContext(PdfDocument document, PdfCanvas canvas)
        {
            this.document = document;
            this.canvas = canvas;
        }

        public PdfCanvas GetCanvas() => canvas;

        public PdfDocument GetDocument() => document;

        /// <summary>The page the canvas draws on, or the last page for a form.</summary>
        internal PdfPage Page => canvas.GetContentStream().Owner as PdfPage ?? document?.GetLastPage();
    }

    public abstract class AbstractRenderer : IRenderer
    {
        protected IPropertyContainer modelElement;
        protected List<IRenderer> childRenderers = new List<IRenderer>();
        protected LayoutArea occupiedArea;
        protected IRenderer parent;

        protected AbstractRenderer(IPropertyContainer modelElement)
        {
            this.modelElement = modelElement;
        }

        public virtual void AddChild(IRenderer renderer)
        {
            childRenderers.Add(renderer);
            renderer.SetParent(this);
        }

        public virtual IRenderer SetParent(IRenderer parent)
        {
            this.parent = parent;
            return this;
        }

        public virtual IRenderer GetParent() => parent;

        public virtual IPropertyContainer GetModelElement() => modelElement;

        public virtual LayoutArea GetOccupiedArea() => occupiedArea;

        public abstract IRenderer GetNextRenderer();

        public abstract LayoutResult Layout(LayoutContext layoutContext);

        public virtual Rectangle GetOccupiedAreaBBox() => occupiedArea.GetBBox().Clone();

        public virtual void Move(float dxRight, float dyUp)
        {
            var bBox = occupiedArea.GetBBox();
            bBox.SetX(bBox.GetX() + dxRight).SetY(bBox.GetY() + dyUp);
            foreach (var child in childRenderers)
            {
                child.Move(dxRight, dyUp);
            }
        }

        // ----- properties: own, else inherited from the parent, else the element's default -----

        internal object GetProp(Property property)
        {
            if (modelElement is IPropertyBag bag && bag.TryGet(property, out var value))
            {
                return value;
            }

            if (Inheritance.IsInherited(property) && parent is AbstractRenderer abstractParent)
            {
                return abstractParent.GetProp(property);
            }

            return DefaultProperty(property);
        }

        internal virtual object DefaultProperty(Property property)
        {
            switch (property)
            {
                case Property.FontSize:
                    return 12f;
                case Property.Leading:
                    return 1.35f;
                case Property.TextRenderingMode:
                    return PdfCanvasConstants.TextRenderingMode.FILL;
                default:
                    return null;
            }
        }

        internal float Float(Property property, float fallback = 0)
        {
            var value = GetProp(property);
            return value == null ? fallback : Convert.ToSingle(value);
        }

        internal bool Flag(Property property) => GetProp(property) is bool b && b;

        internal Border BorderOf(Property property) => GetProp(property) as Border;

        internal float BorderWidth(Property property) => BorderOf(property)?.GetWidth() ?? 0;

        internal float LeftInset => Float(Property.MarginLeft) + BorderWidth(Property.BorderLeft) + Float(Property.PaddingLeft);

        internal float RightInset => Float(Property.MarginRight) + BorderWidth(Property.BorderRight) + Float(Property.PaddingRight);

        internal float TopInset => Float(Property.MarginTop) + BorderWidth(Property.BorderTop) + Float(Property.PaddingTop);

        internal float BottomInset => Float(Property.MarginBottom) + BorderWidth(Property.BorderBottom) + Float(Property.PaddingBottom);

        internal PdfFont FontProp => GetProp(Property.Font) as PdfFont ?? PdfFont.Default;

        /// <summary>The width the content wants without wrapping, its box included.</summary>
        internal virtual float PreferredWidth()
        {
            if (GetProp(Property.Width) is float width)
            {
                return width + Float(Property.MarginLeft) + Float(Property.MarginRight);
            }

            var content = childRenderers.OfType<AbstractRenderer>().Select(c => c.PreferredWidth()).DefaultIfEmpty(0).Max();
            return content + LeftInset + RightInset;
        }

        /// <summary>Lays the children out top-down inside the content box; returns their height.</summary>
        internal float LayoutChildren(int page, float x, float top, float width, float bottom)
        {
            var cursor = top;
            foreach (var child in childRenderers)
            {
                var area = new LayoutArea(page, new Rectangle(x, bottom, width, Math.Max(cursor - bottom, 0)));
                var result = child.Layout(new LayoutContext(area));
                if (result?.GetOccupiedArea() != null)
                {
                    cursor -= result.GetOccupiedArea().GetBBox().GetHeight();
                }
            }

            return top - cursor;
        }

        /// <summary>The block box for the area: the own width (or the area's), the height of the content.</summary>
        internal LayoutResult LayoutBlock(LayoutContext layoutContext, Func<float, float, float, float> layoutContent,
            bool widthOfArea = false)
        {
            var area = layoutContext.GetArea();
            var box = area.GetBBox();
            var marginLeft = Float(Property.MarginLeft);
            var marginRight = Float(Property.MarginRight);
            var available = box.GetWidth() - marginLeft - marginRight;
            var width = !widthOfArea && GetProp(Property.Width) is float w ? w : available;
            var x = box.GetLeft() + marginLeft + AlignmentOffset(available, width);
            var contentX = x + BorderWidth(Property.BorderLeft) + Float(Property.PaddingLeft);
            var contentWidth = width - BorderWidth(Property.BorderLeft) - Float(Property.PaddingLeft) -
                               BorderWidth(Property.BorderRight) - Float(Property.PaddingRight);
            var top = box.GetTop();
            var contentTop = top - TopInset;
            var contentHeight = layoutContent(contentX, contentTop, Math.Max(contentWidth, 0));
            var innerHeight = contentHeight + Float(Property.PaddingTop) + Float(Property.PaddingBottom) +
                              BorderWidth(Property.BorderTop) + BorderWidth(Property.BorderBottom);
            if (GetProp(Property.Height) is float fixedHeight && fixedHeight > innerHeight)
            {
                AlignContentVertically(fixedHeight - innerHeight);
                innerHeight = fixedHeight;
            }

            var height = innerHeight + Float(Property.MarginTop) + Float(Property.MarginBottom);
            occupiedArea = new LayoutArea(area.GetPageNumber(),
                new Rectangle(x - marginLeft, top - height, width + marginLeft + marginRight, height));
            ApplyRelativePosition();
            // Always returns FULL, even when the content runs past the bottom of the given area.
            // iText instead returns PARTIAL or NOTHING and hands back a split or overflow renderer
            // for the next area.
            return new LayoutResult(LayoutResult.FULL, occupiedArea);
        }

        private float AlignmentOffset(float available, float width)
        {
            switch (GetProp(Property.HorizontalAlignment) as HorizontalAlignment?)
            {
                case HorizontalAlignment.CENTER:
                    return (available - width) / 2;
                case HorizontalAlignment.RIGHT:
                    return available - width;
                default:
                    return 0;
            }
        }

        /// <summary>Moves the content down within a taller box, by its vertical alignment.</summary>
        internal virtual void AlignContentVertically(float extra)
        {
            float dy;
            switch (GetProp(Property.VerticalAlignment) as VerticalAlignment?)
            {
                case VerticalAlignment.MIDDLE:
                    dy = extra / 2;
                    break;
                case VerticalAlignment.BOTTOM:
                    dy = extra;
                    break;
                default:
                    return;
            }

            MoveContent(0, -dy);
        }

        internal virtual void MoveContent(float dx, float dy)
        {
            foreach (var child in childRenderers)
            {
                child.Move(dx, dy);
            }
        }

        internal void ApplyRelativePosition()
        {
            var left = Float(Property.RelativeLeft);
            var right = Float(Property.RelativeRight);
            var top = Float(Property.RelativeTop);
            var bottom = Float(Property.RelativeBottom);
            var dx = left != 0 ? left : -right;
            var dy = top != 0 ? -top : bottom;
            if (dx != 0 || dy != 0)
            {
                Move(dx, dy);
            }
        }

        /// <summary>The border box: the occupied area without the margins.</summary>
        internal Rectangle BorderBox()
        {
            var b = occupiedArea.GetBBox();
            var marginLeft = Float(Property.MarginLeft);
            var marginBottom = Float(Property.MarginBottom);
            return new Rectangle(b.GetX() + marginLeft, b.GetY() + marginBottom,
                b.GetWidth() - marginLeft - Float(Property.MarginRight),
                b.GetHeight() - marginBottom - Float(Property.MarginTop));
        }

        public virtual void Draw(DrawContext drawContext)
        {
            if (occupiedArea == null)
            {
                return;
            }

            DrawBackground(drawContext);
            DrawContent(drawContext);
            foreach (var child in childRenderers)
            {
                child.Draw(drawContext);
            }

            DrawBorder(drawContext);
            RegisterDestination(drawContext);
        }

        internal virtual void DrawContent(DrawContext drawContext)
        {
        }

        public virtual void DrawBackground(DrawContext drawContext)
        {
            if (GetProp(Property.BackgroundColor) is Color color)
            {
                var box = BorderBox();
                drawContext.GetCanvas().SaveState().SetFillColor(color)
                    .Rectangle(box.GetX(), box.GetY(), box.GetWidth(), box.GetHeight()).Fill().RestoreState();
            }
        }

        public virtual void DrawBorder(DrawContext drawContext)
        {
            var box = BorderBox();
            var canvas = drawContext.GetCanvas();
            var top = BorderOf(Property.BorderTop);
            var right = BorderOf(Property.BorderRight);
            var bottom = BorderOf(Property.BorderBottom);
            var left = BorderOf(Property.BorderLeft);
            top?.Draw(canvas, box.GetLeft(), box.GetTop() - top.GetWidth() / 2, box.GetRight(), box.GetTop() - top.GetWidth() / 2);
            right?.Draw(canvas, box.GetRight() - right.GetWidth() / 2, box.GetTop(), box.GetRight() - right.GetWidth() / 2, box.GetBottom());
            bottom?.Draw(canvas, box.GetRight(), box.GetBottom() + bottom.GetWidth() / 2, box.GetLeft(), box.GetBottom() + bottom.GetWidth() / 2);
            left?.Draw(canvas, box.GetLeft() + left.GetWidth() / 2, box.GetBottom(), box.GetLeft() + left.GetWidth() / 2, box.GetTop());
        }

        private void RegisterDestination(DrawContext drawContext)
        {
            if (GetOwnProp(Property.Destination) is string name && drawContext.GetDocument() != null && drawContext.Page != null)
            {
                drawContext.GetDocument().Destinations[name] = (drawContext.Page, occupiedArea.GetBBox().Clone());
            }
        }

        internal object GetOwnProp(Property property) =>
            modelElement is IPropertyBag bag && bag.TryGet(property, out var value) ? value : null;
    }

    public class BlockRenderer : AbstractRenderer
    {
        protected BlockRenderer(IPropertyContainer modelElement) : base(modelElement)
        {
        }

        public override IRenderer GetNextRenderer() => new BlockRenderer(modelElement);

        public override LayoutResult Layout(LayoutContext layoutContext)
        {
            var area = layoutContext.GetArea();
            return LayoutBlock(layoutContext, (x, top, width) =>
                LayoutChildren(area.GetPageNumber(), x, top, width, area.GetBBox().GetBottom()));
        }
    }

    public class ParagraphRenderer : BlockRenderer
    {
        private readonly List<(string Text, float X, float Baseline, float Width)> lines =
            new List<(string, float, float, float)>();

        public ParagraphRenderer(Paragraph modelElement) : base(modelElement)
        {
        }

        private string Text => ((Paragraph) modelElement).Text;

        public override IRenderer GetNextRenderer() => new ParagraphRenderer((Paragraph) modelElement);

        internal override object DefaultProperty(Property property)
        {
            if (property == Property.MarginTop || property == Property.MarginBottom)
            {
                return 4f;
            }

            return base.DefaultProperty(property);
        }

        private float FontSize => Float(Property.FontSize, 12);

        private float TextWidth(string text) => FontProp.GetWidth(text, FontSize, Flag(Property.Bold), Flag(Property.Italic));

        internal override float PreferredWidth()
        {
            if (GetProp(Property.Width) is float || string.IsNullOrEmpty(Text))
            {
                return Math.Max(base.PreferredWidth(), LeftInset + RightInset);
            }

            var text = Text.Split('\n').Select(TextWidth).DefaultIfEmpty(0).Max();
            return Math.Max(text + LeftInset + RightInset, base.PreferredWidth());
        }

        public override LayoutResult Layout(LayoutContext layoutContext)
        {
            var area = layoutContext.GetArea();
            lines.Clear();
            return LayoutBlock(layoutContext, (x, top, width) =>
            {
                var lineHeight = FontSize * Float(Property.Leading, 1.35f);
                var ascent = FontProp.GetAscent(FontSize);
                var descent = Math.Abs(FontProp.GetDescent(FontSize));
                var alignment = GetProp(Property.TextAlignment) as TextAlignment?;
                var cursor = top;
                foreach (var line in Wrap(Text, width))
                {
                    var lineWidth = TextWidth(line);
                    var lineX = alignment == TextAlignment.CENTER ? x + (width - lineWidth) / 2
                        : alignment == TextAlignment.RIGHT ? x + width - lineWidth
                        : x;
                    var baseline = cursor - (lineHeight - ascent - descent) / 2 - ascent;
                    lines.Add((line, lineX, baseline, lineWidth));
                    cursor -= lineHeight;
                }

                cursor -= LayoutChildren(area.GetPageNumber(), x, cursor, width, area.GetBBox().GetBottom());
                return top - cursor;
            });
        }

        /// <summary>Greedy word wrap; a word longer than the line is broken between characters.</summary>
        private List<string> Wrap(string text, float width)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }

            foreach (var paragraphLine in text.Replace("\r\n", "\n").Split('\n'))
            {
                var current = "";
                foreach (var word in paragraphLine.Split(' '))
                {
                    var candidate = current.Length == 0 ? word : current + " " + word;
                    if (TextWidth(candidate) <= width + 0.001f || current.Length == 0 && TextWidth(word) <= width + 0.001f)
                    {
                        current = candidate;
                        continue;
                    }

                    if (current.Length > 0)
                    {
                        result.Add(current);
                    }

                    current = word;
                    while (current.Length > 1 && TextWidth(current) > width)
                    {
                        var fit = 1;
                        while (fit < current.Length && TextWidth(current.Substring(0, fit + 1)) <= width)
                        {
                            fit++;
                        }

                        result.Add(current.Substring(0, fit));
                        current = current.Substring(fit);
                    }
                }

                result.Add(current);
            }

            return result;
        }

        public override void Move(float dxRight, float dyUp)
        {
            base.Move(dxRight, dyUp);
            MoveLines(dxRight, dyUp);
        }

        internal override void MoveContent(float dx, float dy)
        {
            base.MoveContent(dx, dy);
            MoveLines(dx, dy);
        }

        private void MoveLines(float dx, float dy)
        {
            for (var i = 0; i < lines.Count; i++)
            {
                var line = lines[i];
                lines[i] = (line.Text, line.X + dx, line.Baseline + dy, line.Width);
            }
        }

        internal override void DrawContent(DrawContext drawContext)
        {
            if (lines.Count == 0)
            {
                return;
            }

            var canvas = drawContext.GetCanvas();
            var color = GetProp(Property.FontColor) as Color ?? DeviceRgb.BLACK;
            var mode = (int) Float(Property.TextRenderingMode);
            canvas.SaveState().SetFillColor(color);
            if (GetProp(Property.StrokeColor) is Color strokeColor)
            {
                canvas.SetStrokeColor(strokeColor);
            }
            else
            {
                canvas.SetStrokeColor(color);
            }

            if (GetProp(Property.StrokeWidth) != null)
            {
                canvas.SetLineWidth(Float(Property.StrokeWidth));
            }

            foreach (var line in lines)
            {
                canvas.BeginText()
                    .SetFontAndSize(FontProp, FontSize)
                    .SetFontStyle(Flag(Property.Bold), Flag(Property.Italic))
                    .SetTextRenderingMode(mode)
                    .SetTextMatrix(1, 0, 0, 1, line.X, line.Baseline)
                    .ShowText(line.Text)
                    .EndText();
                if (Flag(Property.Underline))
                {
                    var y = line.Baseline - FontSize / 8;
                    canvas.SaveState().SetStrokeColor(color).SetLineWidth(FontSize / 15)
                        .MoveTo(line.X, y).LineTo(line.X + line.Width, y).Stroke().RestoreState();
                }
            }

            canvas.RestoreState();
        }
    }

    public class ImageRenderer : AbstractRenderer
    {
        private float imageX;
        private float imageY;
        private float imageWidth;
        private float imageHeight;

        public ImageRenderer(Image image) : base(image)
        {
        }

        private Image Image => (Image) modelElement;

        public override IRenderer GetNextRenderer() => new ImageRenderer(Image);

        private double Angle => GetProp(Property.RotationAngle) is double angle ? angle : 0;

        private (float Width, float Height) Size()
        {
            var width = Image.ScaledWidth ?? Image.ImageWidth;
            var height = Image.ScaledHeight ?? Image.ImageHeight;
            return (width, height);
        }

        private (float Width, float Height) RotatedSize()
        {
            var (width, height) = Size();
            var cos = Math.Abs(Math.Cos(Angle));
            var sin = Math.Abs(Math.Sin(Angle));
            return ((float) (width * cos + height * sin), (float) (width * sin + height * cos));
        }

        internal override float PreferredWidth() => RotatedSize().Width + LeftInset + RightInset;

        public override LayoutResult Layout(LayoutContext layoutContext)
        {
            var area = layoutContext.GetArea();
            var box = area.GetBBox();
            var (width, height) = RotatedSize();
            var outerWidth = width + LeftInset + RightInset;
            var outerHeight = height + TopInset + BottomInset;
            var x = box.GetLeft();
            switch (GetProp(Property.HorizontalAlignment) as HorizontalAlignment?)
            {
                case HorizontalAlignment.CENTER:
                    x += (box.GetWidth() - outerWidth) / 2;
                    break;
                case HorizontalAlignment.RIGHT:
                    x += box.GetWidth() - outerWidth;
                    break;
            }

            occupiedArea = new LayoutArea(area.GetPageNumber(), new Rectangle(x, box.GetTop() - outerHeight, outerWidth, outerHeight));
            imageX = x + LeftInset;
            imageY = box.GetTop() - TopInset - height;
            imageWidth = width;
            imageHeight = height;
            ApplyRelativePosition();
            return new LayoutResult(LayoutResult.FULL, occupiedArea);
        }

        public override void Move(float dxRight, float dyUp)
        {
            base.Move(dxRight, dyUp);
            imageX += dxRight;
            imageY += dyUp;
        }

        internal override void DrawContent(DrawContext drawContext)
        {
            var (width, height) = Size();
            var angle = Angle;
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            // Corners of the w x h box after rotation about the origin; the box is then moved so
            // its rotated bounds start at the image position.
            var xs = new[] {0, width * cos, -height * sin, width * cos - height * sin};
            var ys = new[] {0, width * sin, height * cos, width * sin + height * cos};
            var tx = imageX - xs.Min();
            var ty = imageY - ys.Min();
            var canvas = drawContext.GetCanvas();
            if (Image.Form != null)
            {
                var bBox = Image.Form.BBox;
                var sx = bBox.GetWidth() > 0 ? width / bBox.GetWidth() : 1;
                var sy = bBox.GetHeight() > 0 ? height / bBox.GetHeight() : 1;
                // Form space to the w x h box, then the rotation and placement.
                var a = sx * cos;
                var b = sx * sin;
                var c = -sy * sin;
                var d = sy * cos;
                var e = -bBox.GetX() * a - bBox.GetY() * c + tx;
                var f = -bBox.GetX() * b - bBox.GetY() * d + ty;
                canvas.AddXObjectWithTransformationMatrix(Image.Form, a, b, c, d, e, f);
            }
            else if (Image.Data != null)
            {
                canvas.AddImage(Image.Data, width * cos, width * sin, -height * sin, height * cos, tx, ty);
            }
        }

        /// <summary>
        /// Draws no border around an image. iText's ImageRenderer does draw the borders set on an
        /// Image.
        /// </summary>
        public override void DrawBorder(DrawContext drawContext)
        {
        }
    }

    public class CellRenderer : BlockRenderer
    {
        public CellRenderer(Cell modelElement) : base(modelElement)
        {
        }

        public override IRenderer GetNextRenderer() => new CellRenderer((Cell) modelElement);

        internal override object DefaultProperty(Property property)
        {
            switch (property)
            {
                case Property.PaddingTop:
                case Property.PaddingRight:
                case Property.PaddingBottom:
                case Property.PaddingLeft:
                    return 2f;
                case Property.BorderTop:
                case Property.BorderRight:
                case Property.BorderBottom:
                case Property.BorderLeft:
                    return DefaultBorder;
                default:
                    return base.DefaultProperty(property);
            }
        }

        private static readonly Border DefaultBorder = new SolidBorder(0.5f);

        /// <summary>Stretches the cell to the height of its row(s), keeping its top, and aligns its content.</summary>
        internal void StretchTo(float height)
        {
            var bBox = occupiedArea.GetBBox();
            var extra = height - bBox.GetHeight();
            if (extra <= 0)
            {
                return;
            }

            bBox.SetY(bBox.GetY() - extra).SetHeight(height);
            AlignContentVertically(extra);
        }

        /// <summary>Lays the cell out at the width of its columns, whatever width it was given.</summary>
        internal LayoutResult LayoutAt(int page, float x, float top, float width)
        {
            return LayoutBlock(new LayoutContext(new LayoutArea(page, new Rectangle(x, top - 1e6f, width, 1e6f))), (cx, ctop, cwidth) =>
                LayoutChildren(page, cx, ctop, cwidth, top - 1e6f), true);
        }

        internal override float PreferredWidth()
        {
            var content = childRenderers.OfType<AbstractRenderer>().Select(c => c.PreferredWidth()).DefaultIfEmpty(0).Max();
            var own = GetOwnProp(Property.Width) is float width ? width : 0;
            return Math.Max(content + LeftInset + RightInset, own);
        }
    }

    /// <summary>Rows of cells laid out together (a row and the rows its rowspans reach).</summary>
    internal sealed class RowBlock
    {
        internal readonly List<(Cell Cell, CellRenderer Renderer)> Cells = new List<(Cell, CellRenderer)>();
        internal float[] RowHeights;
        internal int FirstRow;
        internal float Height => RowHeights.Sum();
    }

    public class TableRenderer : BlockRenderer
    {
        private readonly List<RowBlock> blocks = new List<RowBlock>();

        public TableRenderer(Table modelElement) : base(modelElement)
        {
        }

        private Table Table => (Table) modelElement;

        public override IRenderer GetNextRenderer() => new TableRenderer(Table);

        internal override object DefaultProperty(Property property)
        {
            return base.DefaultProperty(property);
        }

        private static IEnumerable<Cell> AllCells(Table table)
        {
            if (table == null)
            {
                return Enumerable.Empty<Cell>();
            }

            return table.CellsOfRows(table.RowWindowStart, table.RowWindowStart + table.GetNumberOfRows());
        }

        internal float TableWidth(float available)
        {
            return ColumnWidths(available).Sum() + BorderWidth(Property.BorderLeft) + BorderWidth(Property.BorderRight);
        }

        /// <summary>Fixed widths as given; else each column as wide as its widest single-column cell, scaled down to the space.</summary>
        internal float[] ColumnWidths(float available)
        {
            var table = Table;
            var columns = table.GetNumberOfColumns();
            if (table.ColumnWidths != null)
            {
                var widths = (float[]) table.ColumnWidths.Clone();
                if (GetOwnProp(Property.Width) is float total && widths.Sum() > 0 && Math.Abs(total - widths.Sum()) > 0.01f)
                {
                    var scale = total / widths.Sum();
                    widths = widths.Select(w => w * scale).ToArray();
                }

                return widths;
            }

            var preferred = new float[columns];
            var cells = AllCells(table.GetHeader()).Concat(AllCells(table)).Concat(AllCells(table.GetFooter()));
            foreach (var cell in cells)
            {
                if (cell.GetColspan() == 1 && cell.GetCol() < columns)
                {
                    var renderer = (AbstractRenderer) cell.CreateRendererSubTree();
                    renderer.SetParent(this);
                    preferred[cell.GetCol()] = Math.Max(preferred[cell.GetCol()], renderer.PreferredWidth());
                }
            }

            var space = Math.Max(available - BorderWidth(Property.BorderLeft) - BorderWidth(Property.BorderRight), 0);
            if (GetOwnProp(Property.Width) is float fixedWidth)
            {
                space = fixedWidth;
            }

            var sum = preferred.Sum();
            if (sum <= 0)
            {
                return Enumerable.Repeat(columns == 0 ? 0 : space / columns, columns).ToArray();
            }

            if (sum > space || GetOwnProp(Property.Width) is float)
            {
                var scale = space / sum;
                return preferred.Select(w => w * scale).ToArray();
            }

            return preferred;
        }

        internal override float PreferredWidth()
        {
            return ColumnWidths(1e6f).Sum() + LeftInset + RightInset;
        }

        /// <summary>Splits the rows [from, to) of the part into blocks that rowspans hold together.</summary>
        internal List<RowBlock> MeasureRows(Table part, int from, int to, float[] widths)
        {
            var result = new List<RowBlock>();
            var row = from;
            while (row < to)
            {
                var end = row + 1;
                for (var r = row; r < end && r < to; r++)
                {
                    for (var c = 0; c < part.GetNumberOfColumns(); c++)
                    {
                        var cell = part.GetCell(r, c);
                        if (cell != null)
                        {
                            end = Math.Min(Math.Max(end, cell.GetRow() + cell.GetRowspan()), to);
                        }
                    }
                }

                result.Add(MeasureBlock(part, row, end, widths));
                row = end;
            }

            return result;
        }

        private RowBlock MeasureBlock(Table part, int from, int to, float[] widths)
        {
            var block = new RowBlock {FirstRow = from, RowHeights = new float[to - from]};
            foreach (var cell in part.CellsOfRows(from, to))
            {
                var renderer = cell.CreateRendererSubTree() as CellRenderer ?? new CellRenderer(cell);
                renderer.SetParent(this);
                var width = widths.Skip(cell.GetCol()).Take(cell.GetColspan()).Sum();
                renderer.LayoutAt(0, 0, 0, width);
                block.Cells.Add((cell, renderer));
                if (cell.GetRowspan() == 1)
                {
                    var index = cell.GetRow() - from;
                    block.RowHeights[index] = Math.Max(block.RowHeights[index], renderer.GetOccupiedArea().GetBBox().GetHeight());
                }
            }

            foreach (var (cell, renderer) in block.Cells.Where(c => c.Cell.GetRowspan() > 1))
            {
                var first = cell.GetRow() - from;
                var last = Math.Min(first + cell.GetRowspan(), block.RowHeights.Length) - 1;
                var spanned = 0f;
                for (var r = first; r <= last; r++)
                {
                    spanned += block.RowHeights[r];
                }

                var needed = renderer.GetOccupiedArea().GetBBox().GetHeight();
                if (needed > spanned)
                {
                    block.RowHeights[last] += needed - spanned;
                }
            }

            return block;
        }

        /// <summary>Moves the measured cells of the block to (x, top) and stretches them to their rows.</summary>
        internal void PlaceBlock(RowBlock block, float x, float top, float[] widths, int page)
        {
            foreach (var (cell, renderer) in block.Cells)
            {
                var first = cell.GetRow() - block.FirstRow;
                var rowTop = top - block.RowHeights.Take(first).Sum();
                var height = block.RowHeights.Skip(first).Take(cell.GetRowspan()).Sum();
                var cellX = x + widths.Take(cell.GetCol()).Sum();
                var bBox = renderer.GetOccupiedArea().GetBBox();
                renderer.Move(cellX - bBox.GetX(), rowTop - bBox.GetTop());
                renderer.StretchTo(height);
            }
        }

        internal static void DrawBlock(RowBlock block, DrawContext drawContext)
        {
            foreach (var (_, renderer) in block.Cells)
            {
                renderer.Draw(drawContext);
            }
        }

        internal List<RowBlock> Blocks(Table part, float[] widths)
        {
            if (part == null)
            {
                return new List<RowBlock>();
            }

            return MeasureRows(part, part.RowWindowStart, part.RowWindowStart + part.GetNumberOfRows(), widths);
        }

        public override LayoutResult Layout(LayoutContext layoutContext)
        {
            var area = layoutContext.GetArea();
            blocks.Clear();
            var available = area.GetBBox().GetWidth() - Float(Property.MarginLeft) - Float(Property.MarginRight);
            var widths = ColumnWidths(available);
            if (GetOwnProp(Property.Width) == null)
            {
                Table.Properties[Property.Width] = widths.Sum() + BorderWidth(Property.BorderLeft) + BorderWidth(Property.BorderRight) +
                                                    Float(Property.PaddingLeft) + Float(Property.PaddingRight);
                try
                {
                    return LayoutRows(layoutContext, widths);
                }
                finally
                {
                    Table.Properties.Remove(Property.Width);
                }
            }

            return LayoutRows(layoutContext, widths);
        }

        private LayoutResult LayoutRows(LayoutContext layoutContext, float[] widths)
        {
            var area = layoutContext.GetArea();
            return LayoutBlock(layoutContext, (x, top, width) =>
            {
                var cursor = top;
                foreach (var part in new[] {Table.GetHeader(), Table, Table.GetFooter()})
                {
                    foreach (var block in Blocks(part, widths))
                    {
                        PlaceBlock(block, x, cursor, widths, area.GetPageNumber());
                        cursor -= block.Height;
                        blocks.Add(block);
                    }
                }

                return top - cursor;
            });
        }

        public override void Move(float dxRight, float dyUp)
        {
            base.Move(dxRight, dyUp);
            foreach (var block in blocks)
            {
                foreach (var (_, renderer) in block.Cells)
                {
                    renderer.Move(dxRight, dyUp);
                }
            }
        }

        internal override void MoveContent(float dx, float dy)
        {
            base.MoveContent(dx, dy);
            foreach (var block in blocks)
            {
                foreach (var (_, renderer) in block.Cells)
                {
                    renderer.Move(dx, dy);
                }
            }
        }

        /// <summary>
        /// Each cell draws its own four borders, so two neighbouring cells show their shared edge
        /// as two lines side by side. iText tables use the collapsed border model by default and
        /// draw one border there.
        /// </summary>
        internal override void DrawContent(DrawContext drawContext)
        {
            foreach (var block in blocks)
            {
                DrawBlock(block, drawContext);
            }
        }
    }

    public abstract class RootRenderer : AbstractRenderer
    {
        protected LayoutArea currentArea;

        protected RootRenderer(IPropertyContainer modelElement) : base(modelElement)
        {
        }

        /// <summary>The free part of the current page (or canvas); its box is live.</summary>
        public virtual LayoutArea GetCurrentArea()
        {
            if (currentArea == null)
            {
                UpdateCurrentArea();
            }

            return currentArea;
        }

        internal abstract void UpdateCurrentArea();

        public override LayoutResult Layout(LayoutContext layoutContext) =>
            throw new InvalidOperationException("A root renderer is not laid out.");
    }
}
