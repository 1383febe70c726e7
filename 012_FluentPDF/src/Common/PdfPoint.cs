/*
 * Implements a mutable 2D point or vector with double coordinates, and is used for both positions
 * and directions. Most operations overwrite X and Y and return the same instance, so expressions
 * such as a.DeepCopy().Subtract(b).Scale(k) chain without allocating. A few members return a new
 * point instead: DeepCopy, Absolute, SwitchCoordinates, PerpendicularClockwise and
 * PerpendicularCounterClockwise. Any caller that must keep a value has to copy before calling the
 * others. Near-zero tests and equality compare each axis against 10 to the power of minus the
 * tolerance, which is 1e-6 by default.
 */
using System;
using System.Collections.Generic;

namespace FluentPDF.Common
{
    public sealed class PdfPoint : IEquatable<PdfPoint>, IPoint
    {
        public double X { get; private set; }
        public double Y { get; private set; }

        public PdfPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Builds the vector from the first point to the second, second minus first. For example,
        /// (1,2) to (4,6) gives (3,4).
        /// </summary>
        internal PdfPoint(IPoint firstPoint2D, IPoint secondPoint2D)
        {
            X = secondPoint2D.X - firstPoint2D.X;
            Y = secondPoint2D.Y - firstPoint2D.Y;
        }

        internal PdfPoint(PdfPointInt intPoint)
        {
            X = intPoint.GetX();
            Y = intPoint.GetY();
        }

        /// <summary>
        /// Returns the same instance rather than a copy, so mutating the result mutates this point.
        /// </summary>
        public PdfPoint CastToPdfPoint()
        {
            return this;
        }

        public bool Equals(PdfPoint other)
        {
            return Equals(other, 6);
        }

        public bool Equals(PdfPoint other, int decimalTolerance)
        {
            if (other == null)
            {
                return false;
            }

            // Each axis must differ by strictly less than the threshold. Tolerance 2 means
            // differences under 0.01, so 0.009 passes and 0.01 fails.
            return Math.Abs(X - other.X) < Math.Pow(10, -decimalTolerance) && Math.Abs(Y - other.Y) < Math.Pow(10, -decimalTolerance);
        }

        internal PdfPoint DeepCopy()
        {
            return new PdfPoint(X, Y);
        }

        /// <summary>
        /// The 2D cross product, the same formula as Determinant. For example, (1,0) x (0,1) = 1.
        /// The sign tells on which side other lies.
        /// </summary>
        public double CrossProduct(IPoint other)
        {
            return X * other.Y - Y * other.X;
        }

        public PdfPoint ConvertToUnitVector()
        {
            // A zero vector divides 0 by 0, which yields NaN coordinates rather than an exception.
            var vectorLenght = VectorLength();
            X /= vectorLenght;
            Y /= vectorLenght;
            return this;
        }

        public PdfPoint MaximumSize(double x, double y)
        {
            // Each axis is maxed on its own, so the result can mix coordinates from both points:
            // (1,5) with (3,2) gives (3,5).
            X = Math.Max(X, x);
            Y = Math.Max(Y, y);
            return this;
        }

        public PdfPoint MaximumSize(IPoint other)
        {
            if (other == null)
            {
                return this;
            }
            return MaximumSize(other.X, other.Y);
        }

        public PdfPoint MinimumSize(double x, double y)
        {
            X = Math.Min(X, x);
            Y = Math.Min(Y, y);
            return this;
        }

        public PdfPoint MinimumSize(IPoint other)
        {
            if (other == null)
            {
                return this;
            }
            return MinimumSize(other.X, other.Y);
        }

        public double GetAngle()
        {
            return Math.Atan2(Y, X);
        }

        /// <summary>
        /// Returns atan2 unchanged for a negative value and negated otherwise, and zero counts as
        /// non-negative. For (0,1), atan2 is π/2, so value -1 gives π/2 and value 1 gives -π/2.
        /// </summary>
        public double GetAngle(double value)
        {
            var mirrorValue = -1.0; 
            if (value < 0)
            {
                mirrorValue = 1.0;
            }
            return Math.Atan2(Y, X)*mirrorValue;
        }

        public PdfPoint Add(double x, double y)
        {
            X += x;
            Y += y;
            return this;
        }

        public PdfPoint Add(IPoint offset)
        {
            if (offset == null)
            {
                return this;
            }
            return Add(offset.X, offset.Y);
        }

        public PdfPoint DivideBy(IPoint otherPoint)
        {
            if (otherPoint == null)
            {
                return this;
            }
            // Divides per axis. A zero component in otherPoint gives an infinite or NaN
            // coordinate.
            X = X / otherPoint.X;
            Y = Y / otherPoint.Y;
            return this;
        }

        public PdfPoint Subtract(double x, double y)
        {
            X -= x;
            Y -= y;
            return this;
        }

        public PdfPoint Subtract(IPoint offset)
        {
            if (offset == null)
            {
                return this;
            }
            return Subtract(offset.X, offset.Y);
        }

        /// <summary>
        /// Does the same as Add(IPoint). The overload below adds when add is true and subtracts
        /// otherwise.
        /// </summary>
        public PdfPoint Translate(IPoint offset)
        {
            if (offset == null)
            {
                return this;
            }
            X += offset.X;
            Y += offset.Y;
            return this;
        }

        public PdfPoint Translate(IPoint offset, bool add)
        {
            if (offset == null)
            {
                return this;
            }

            if (add)
            {
                X += offset.X;
                Y += offset.Y;
            }
            else
            {
                X -= offset.X;
                Y -= offset.Y;
            }
            return this;
        }

        public PdfPoint Scale(double scalingFactor)
        {
            X *= scalingFactor;
            Y *= scalingFactor;
            return this;
        }

        public PdfPoint ScaleToSize(double size)
        {
            // The factor is size divided by the current length. For example, (3,4) to size 10 uses
            // factor 2 and gives (6,8). A zero vector divides by zero.
            var scalingFactor = size / VectorLength();
            X *= scalingFactor;
            Y *= scalingFactor;
            return this;
        }

        internal PdfPoint ScaleByPoint(IPoint scalingPoint)
        {
            X *= scalingPoint.X;
            Y *= scalingPoint.Y;
            return this;
        }

        public PdfPoint MirrorX()
        {
            X *= -1;
            return this;
        }

        public PdfPoint MirrorY()
        {
            Y *= -1;
            return this;
        }

        /// <summary>
        /// Euclidean length, sqrt(X² + Y²).
        /// </summary>
        public double VectorLength()
        {
            return Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2));
        }

        public double Determinant(IPoint other)
        {
            return X * other.Y - Y * other.X;
        }

        public double DotProduct(IPoint otherVector)
        {
            return X * otherVector.X + Y * otherVector.Y;
        }

        /// <summary>
        /// Parallel when the absolute determinant is under the tolerance threshold, so opposite
        /// directions count as parallel. IsParallel below uses the same test.
        /// </summary>
        public bool IsDirectionParallel(IPoint otherVector, int decimalTolerance = 6)
        {
            var determinant = Determinant(otherVector);
            return Math.Abs(determinant) < Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// Returns a new point and leaves this one unchanged: (1,0) gives (0,-1).
        /// GetPerpendicularClockwise does the same rotation in place.
        /// </summary>
        public PdfPoint PerpendicularClockwise()
        {
            return new PdfPoint(GetY(), -GetX());
        }

        public PdfPoint PerpendicularCounterClockwise()
        {
            return new PdfPoint(-GetY(), GetX());
        }

        public double GetX()
        {
            return X;
        }

        public double GetY()
        {
            return Y;
        }

        public bool IsParallel(IPoint otherVector, int decimalTolerance = 6)
        {
            var determinant = Determinant(otherVector);
            return Math.Abs(determinant) < Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// Splits the distance into splits+2 equal steps and queries the line at step multiples 0
        /// to splits+1. The list therefore starts at this point and stops one step short of
        /// pdfPoint. For example, (0,0) to (10,0) with splits 3 uses step 2 and distances 0, 2, 4,
        /// 6 and 8.
        /// </summary>
        public List<PdfPoint> PointsFromThisToNextPoint(PdfPoint pdfPoint, int splits)
        {
            var line = new PdfLine(this, pdfPoint);
            var distance = new PdfPoint(this, pdfPoint).VectorLength();

            var lengthBetweenSplit = distance / (splits+2);
            var points = new List<PdfPoint>();
            for (int i = 0; i < splits+2; i++)
            {
                var point = line.GetPointOnLine(lengthBetweenSplit*i);
                points.Add(point);
            }

            return points;
        }

        public PdfPoint GetPerpendicularClockwise()
        {
            // The new values are taken into locals first because the new Y needs the old X, and
            // assigning X directly would lose it.
            var x = GetY();
            var y = -GetX();
            X = x;
            Y = y;
            return this;
        }

        public PdfPoint GetPerpendicularCounterClockwise()
        {
            var x = -GetY();
            var y = GetX();
            X = x;
            Y = y;
            return this;
        }

        public PdfPoint Round(int decimals)
        {
            X = Math.Round(X, decimals);
            Y = Math.Round(Y, decimals);
            return this;
        }

        public PdfPoint Absolute()
        {
            return new PdfPoint(Math.Abs(X), Math.Abs(Y));
        }

        /// <summary>
        /// Rotates about the origin by an angle in radians. A positive angle turns
        /// counter-clockwise, so (1,0) rotated by π/2 becomes (about 0, 1).
        /// </summary>
        public PdfPoint Rotate(double angle)
        {
            var angleCos = Math.Cos(angle);
            var angleSin = Math.Sin(angle);
            var newX = X*angleCos - (angleSin*Y);
            var newY = X*angleSin + angleCos*Y;
            X = newX;
            Y = newY;
            return this;
        }

        internal PdfPoint Rotate(IPoint point, double angle) //Rotate around a point
        {
            var angleCos = Math.Cos(angle);
            var angleSin = Math.Sin(angle);
            // Shifts to make the pivot the origin, rotates, then shifts back. The same formula as
            // Rotate(angle), applied relative to point.
            var newX = (X - point.X) * angleCos - angleSin * (Y - point.Y) + point.X;
            var newY = (X - point.X) * angleSin + angleCos *  (Y - point.Y) + point.Y;
            X = newX;
            Y = newY;
            return this;
        }

        internal double Distance(IPoint point)
        {
            return Math.Sqrt(Math.Pow(point.X-X, 2)+Math.Pow(point.Y-Y,2));
        }

        internal PdfPoint SwitchCoordinates()
        {
            return new PdfPoint(Y, X);
        }

        /// <summary>
        /// Both axes must be within 1e-6 of zero. IsAnyZero needs only one.
        /// </summary>
        public bool IsZero()
        {
            return Math.Abs(X) < Math.Pow(10,-6) && Math.Abs(Y) < Math.Pow(10,-6);
        }

        public bool IsAnyZero()
        {
            return Math.Abs(X) < Math.Pow(10, -6) || Math.Abs(Y) < Math.Pow(10, -6);
        }

        public double GetScaleFactor(IPoint toSize)
        {
            //Scale to max possible size
            if (toSize == null)
            {
                return 1;
            }

            // CastToPdfPoint may return toSize's own instance. The DeepCopy below keeps DivideBy
            // from overwriting it.
            var point2D = toSize.CastToPdfPoint();
            // Returns 1 whenever an axis on either side is near zero, so the per-axis division can
            // never divide by zero.
            if (point2D.IsAnyZero() || IsAnyZero())
            {
                return 1;
            }

            var scaleFactor = point2D.DeepCopy().DivideBy(this);
            // Takes the smaller per-axis ratio so both dimensions fit. For example, this (200,100)
            // to toSize (100,100) gives ratios (0.5,1) and returns 0.5.
            return Math.Min(scaleFactor.X, scaleFactor.Y);
        }
    }
}
