// Stands in for iText 7 (itext.kernel, iText.Kernel.Geom), which no registry here serves.
// Only the members FluentPDF calls; iText's y axis (origin bottom-left) is kept.
using System;

namespace iText.Kernel.Geom
{
    public class Rectangle
    {
        protected float x;
        protected float y;
        protected float width;
        protected float height;

        public Rectangle(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Rectangle(float width, float height) : this(0, 0, width, height)
        {
        }

        public float GetX() => x;
        public float GetY() => y;
        public float GetWidth() => width;
        public float GetHeight() => height;
        public float GetLeft() => x;
        public float GetRight() => x + width;
        public float GetBottom() => y;
        public float GetTop() => y + height;

        public Rectangle SetX(float x)
        {
            this.x = x;
            return this;
        }

        public Rectangle SetY(float y)
        {
            this.y = y;
            return this;
        }

        public Rectangle SetWidth(float width)
        {
            this.width = width;
            return this;
        }

        public Rectangle SetHeight(float height)
        {
            this.height = height;
            return this;
        }

        public Rectangle Clone() => new Rectangle(x, y, width, height);
    }

    public class PageSize : Rectangle
    {
        public static readonly PageSize A4 = new PageSize(595, 842);

        public PageSize(float width, float height) : base(0, 0, width, height)
        {
        }

        public PageSize(Rectangle box) : base(box.GetX(), box.GetY(), box.GetWidth(), box.GetHeight())
        {
        }
    }

    /// <summary>A 2D affine matrix [a b c d e f] as in PDF's cm operator.</summary>
    public class AffineTransform
    {
        internal readonly double A, B, C, D, E, F;

        public AffineTransform(double a, double b, double c, double d, double e, double f)
        {
            A = a; B = b; C = c; D = d; E = e; F = f;
        }

        /// <summary>Rotation by theta (radians) about (x, y).</summary>
        public static AffineTransform GetRotateInstance(double theta, double x, double y)
        {
            var cos = Math.Cos(theta);
            var sin = Math.Sin(theta);
            return new AffineTransform(cos, sin, -sin, cos, x - x * cos + y * sin, y - x * sin - y * cos);
        }
    }
}
