// Stands in for iText 7 (itext.layout: iText.Layout.Properties, .Borders, .Layout), which no
// registry here serves. Only what FluentPDF calls, plus the property store the own layout engine
// reads.
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;

namespace iText.Layout.Properties
{
    public enum HorizontalAlignment
    {
        LEFT,
        CENTER,
        RIGHT
    }

    public enum TextAlignment
    {
        LEFT,
        CENTER,
        RIGHT,
        JUSTIFIED,
        JUSTIFIED_ALL
    }

    public enum VerticalAlignment
    {
        TOP,
        MIDDLE,
        BOTTOM
    }

    public enum AreaBreakType
    {
        NEXT_AREA,
        NEXT_PAGE,
        LAST_PAGE
    }

    public class UnitValue
    {
        public const int POINT = 1;
        public const int PERCENT = 2;

        private readonly int unitType;
        private readonly float value;

        public UnitValue(int unitType, float value)
        {
            this.unitType = unitType;
            this.value = value;
        }

        public static UnitValue CreatePointValue(float value) => new UnitValue(POINT, value);

        public float GetValue() => value;

        public bool IsPointValue() => unitType == POINT;
    }

    /// <summary>The keys of the properties the layout engine knows; the inherited ones pass from parent to child.</summary>
    internal enum Property
    {
        Font,
        FontSize,
        FontColor,
        Bold,
        Italic,
        Underline,
        TextAlignment,
        Leading,
        StrokeColor,
        StrokeWidth,
        TextRenderingMode,
        HorizontalAlignment,
        VerticalAlignment,
        BackgroundColor,
        BorderTop,
        BorderRight,
        BorderBottom,
        BorderLeft,
        MarginTop,
        MarginRight,
        MarginBottom,
        MarginLeft,
        PaddingTop,
        PaddingRight,
        PaddingBottom,
        PaddingLeft,
        Width,
        Height,
        Destination,
        FixedLeft,
        FixedBottom,
        FixedWidth,
        RelativeLeft,
        RelativeTop,
        RelativeRight,
        RelativeBottom,
        RotationAngle
    }

    internal static class Inheritance
    {
        /// <summary>
        /// Only the keys declared up to TextRenderingMode count as inherited, so the enum's order
        /// is the rule, and a new inherited key must go above it; iText keeps its property keys as
        /// int constants in a Property class and marks the inherited ones separately.
        /// </summary>
        internal static bool IsInherited(Property property) => property <= Property.TextRenderingMode;
    }
}

namespace iText.Layout.Borders
{
    public abstract class Border
    {
        /// <summary>As in iText, no border is null.</summary>
        public static readonly Border NO_BORDER = null;

        protected readonly Color color;
        protected readonly float width;

        protected Border(Color color, float width)
        {
            this.color = color;
            this.width = width;
        }

        public float GetWidth() => width;

        public Color GetColor() => color;

        /// <summary>Strokes the side from (x1, y1) to (x2, y2).</summary>
        internal virtual void Draw(PdfCanvas canvas, float x1, float y1, float x2, float y2)
        {
            canvas.SaveState()
                .SetStrokeColor(color)
                .SetLineWidth(width)
                .MoveTo(x1, y1)
                .LineTo(x2, y2)
                .Stroke()
                .RestoreState();
        }
    }

    public class SolidBorder : Border
    {
        public SolidBorder(float width) : base(DeviceRgb.BLACK, width)
        {
        }

        public SolidBorder(Color color, float width) : base(color, width)
        {
        }
    }
}

namespace iText.Layout.Layout
{
    public class LayoutArea
    {
        protected int pageNumber;
        protected Rectangle bBox;

        public LayoutArea(int pageNumber, Rectangle bBox)
        {
            this.pageNumber = pageNumber;
            this.bBox = bBox;
        }

        public int GetPageNumber() => pageNumber;

        /// <summary>The live box: moving it moves the place the next element goes.</summary>
        public Rectangle GetBBox() => bBox;

        public void SetBBox(Rectangle bbox)
        {
            bBox = bbox;
        }
    }

    public class LayoutContext
    {
        protected LayoutArea area;

        public LayoutContext(LayoutArea area)
        {
            this.area = area;
        }

        public LayoutArea GetArea() => area;
    }

    public class LayoutResult
    {
        public const int FULL = 1;
        public const int PARTIAL = 2;
        public const int NOTHING = 3;

        protected int status;
        protected LayoutArea occupiedArea;

        /// <summary>
        /// Carries only a status and an occupied area, unlike iText's LayoutResult, which also
        /// takes the split and overflow renderers.
        /// </summary>
        public LayoutResult(int status, LayoutArea occupiedArea)
        {
            this.status = status;
            this.occupiedArea = occupiedArea;
        }

        public int GetStatus() => status;

        public LayoutArea GetOccupiedArea() => occupiedArea;
    }
}
