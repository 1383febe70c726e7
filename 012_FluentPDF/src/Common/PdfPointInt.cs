/*
 * Implements a mutable integer 2D point or vector that mirrors PdfPoint, for geometry where
 * coordinates stay whole numbers. Like PdfPoint, most operations overwrite the coordinates and
 * return this, while DeepCopy, Absolute and the non-Get perpendiculars return new instances.
 * Results that become fractional are cast back to int. Scale and Rotate truncate toward zero,
 * while ScaleToSize, VectorLength and the PdfPoint constructor round, so results depend on which
 * method is used.
 */
using System;

namespace FluentPDF.Common
{
    internal sealed class PdfPointInt : IEquatable<PdfPointInt>
    {
        private int x;
        private int y;

        public PdfPointInt(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The vector from the first point to the second, second minus first, per axis.
        /// </summary>
        public PdfPointInt(PdfPointInt firstPoint2D, PdfPointInt secondPoint2D)
        {
            x = secondPoint2D.x - firstPoint2D.x;
            y = secondPoint2D.y - firstPoint2D.y;
        }

        public PdfPointInt(PdfPoint point)
        {
            // Math.Round uses round-half-to-even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            x = (int)Math.Round(point.GetX());
            y = (int)Math.Round(point.GetY());
        }

        public bool Equals(PdfPointInt other)
        {
            return Equals(other, 6);
        }

        public bool Equals(PdfPointInt other, int decimalTolerance)
        {
            if (other == null)
            {
                return false;
            }

            // The difference is an integer, so any tolerance of 0 or more requires exact equality.
            return Math.Abs(x - other.x) < Math.Pow(10, -decimalTolerance) && Math.Abs(y - other.y) < Math.Pow(10, -decimalTolerance);
        }

        internal PdfPointInt DeepCopy()
        {
            return new PdfPointInt(x, y);
        }

        internal PdfPointInt ConvertToUnitVector()
        {
            // Normalizes to a length of about 100 rather than 1, because an int unit vector would
            // collapse to 0 or 1. For example, (300,400) has length 500, the divisor is 5, and the
            // result is (60,80). Lengths under 200 give divisor 1 and leave the vector unchanged.
            // The divisions truncate.
            var vectorLenght = Math.Max(1, VectorLength() / 100);
            x /= vectorLenght;
            y /= vectorLenght;
            return this;
        }

        internal PdfPointInt MaximumSize(PdfPointInt other)
        {
            if (other == null)
            {
                return this;
            }
            x = Math.Max(x, other.x);
            y = Math.Max(y, other.y);
            return this;
        }

        internal PdfPointInt MinimumSize(PdfPointInt other)
        {
            if (other == null)
            {
                return this;
            }
            x = Math.Min(x, other.x);
            y = Math.Min(y, other.y);
            return this;
        }

        internal PdfPointInt Add(PdfPointInt offset)
        {
            if (offset == null)
            {
                return this;
            }
            x += offset.x;
            y += offset.y;
            return this;
        }

        internal PdfPointInt Subtract(PdfPointInt offset)
        {
            if (offset == null)
            {
                return this;
            }
            x -= offset.x;
            y -= offset.y;
            return this;
        }

        internal PdfPointInt Scale(double scalingFactor)
        {
            // The products are computed in double, then cast to int, which truncates toward zero:
            // (3,-3) scaled by 0.5 becomes (1,-1).
            var dx = x * scalingFactor;
            var dy = y * scalingFactor;
            x = (int) dx;
            y = (int) dy;
            return this;
        }

        internal PdfPointInt ScaleToSize(int size)
        {
            // Unlike Scale, rounds to the nearest integer. A zero vector divides by zero.
            var scalingFactor = (double)size / VectorLength();
            var newX = x * scalingFactor;
            var newY = y * scalingFactor;
            x = (int) Math.Round(newX);
            y = (int) Math.Round(newY);
            return this;
        }

        internal PdfPointInt MirrorX()
        {
            x *= -1;
            return this;
        }

        internal PdfPointInt MirrorY()
        {
            y *= -1;
            return this;
        }

        internal int VectorLength()
        {
            // The double length is rounded to an int, so (1,1) reports length 1.
            return (int) Math.Round(new PdfPoint(x, y).VectorLength(),0);
        }

        public int Determinant(PdfPointInt other)
        {
            // Int arithmetic. Products of coordinates outside the int range overflow.
            return GetX() * other.GetY() - GetY() * other.GetX();
        }

        public int DotProduct(PdfPointInt otherVector)
        {
            return GetX() * otherVector.GetX() + GetY() * otherVector.GetY();
        }

        public bool IsDirectionParallel(PdfPointInt otherVector, int decimalTolerance = 6)
        {
            var determinant = Determinant(otherVector);
            // The determinant is an integer, so for tolerances of 0 or more this means exactly
            // collinear vectors.
            return Math.Abs(determinant) < Math.Pow(10, -decimalTolerance);
        }

        public PdfPointInt PerpendicularClockwise()
        {
            return new PdfPointInt(GetY(), -GetX());
        }

        public PdfPointInt PerpendicularCounterClockwise()
        {
            return new PdfPointInt(-GetY(), GetX());
        }

        public int GetX()
        {
            return x;
        }

        public int GetY()
        {
            return y;
        }

        public bool IsParallel(PdfPointInt otherVector, int decimalTolerance = 6)
        {
            var determinant = Determinant(otherVector);
            return Math.Abs(determinant) < Math.Pow(10, -decimalTolerance);
        }

        public PdfPointInt GetPerpendicularClockwise()
        {
            // The locals x and y shadow the fields, which is why the assignments below use this.
            var x = GetY();
            var y = -GetX();
            this.x = x;
            this.y = y;
            return this;
        }

        public PdfPointInt GetPerpendicularCounterClockwise()
        {
            var x = -GetY();
            var y = GetX();
            this.x = x;
            this.y = y;
            return this;
        }

        internal PdfPointInt Absolute()
        {
            return new PdfPointInt(Math.Abs(x), Math.Abs(y));
        }

        internal PdfPointInt Rotate(double angle)
        {
            var newX = x*Math.Cos(angle) - (Math.Sin(angle)*y);
            var newY = x*Math.Sin(angle) + Math.Cos(angle)*y;
            // Truncates toward zero, so (10,0) rotated by π/4 gives (7,7), and repeated small
            // rotations lose length.
            x = (int) newX;
            y = (int) newY;
            return this;
        }
    }
}
