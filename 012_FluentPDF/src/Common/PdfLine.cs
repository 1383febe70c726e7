/*
 * Models an infinite line as a base point plus a unit direction and gives the vector geometry
 * built on that form. Positions are Point + λ·Direction, so λ is a distance along the line from
 * Point. Most methods work on copies, but Offset moves Point in place. Point is the instance
 * passed to the constructor, not a copy, so Offset also moves the caller's point.
 */
using System;

namespace FluentPDF.Common
{
    internal sealed class PdfLine
    {
        public PdfPoint Point { get; }

        public PdfPoint Direction { get; }

        public PdfLine(PdfPoint point1, PdfPoint point2)
        {
            Point = point1;
            Direction = new PdfPoint(point1, point2).ConvertToUnitVector();
        }

        public PdfPoint GetPointOnLine(double lambda)
        {
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }

        /// <summary>
        /// Returns NaN for lines whose direction has |x| below 1e-6, because a near-vertical line
        /// has no single y for a given x. For example, on the line through (0,0) and (2,2), x=3
        /// gives λ≈4.24 and y=3.
        /// </summary>
        public double GetYAtXLocation(double x)
        {
            if (Math.Abs(Direction.GetX()) < Math.Pow(10, -6))
            {
                return double.NaN;
            }

            var lambda = (x - Point.GetX()) / Direction.GetX();

            return GetPointOnLine(lambda).GetY();
        }

        public bool IsPointOnLine(PdfPoint point, int decimalTolerance = 6)
        {
            return Math.Abs(DistanceToPoint(point)) < Math.Pow(10, -decimalTolerance);
        }

        public double DistanceToPoint(PdfPoint point)
        {
            return GetVectorFromLineToPoint(point).VectorLength();
        }

        /// <summary>
        /// Removing the component along Direction leaves only the perpendicular part, so its length
        /// is the point's distance from the line.
        /// </summary>
        public PdfPoint GetVectorFromLineToPoint(PdfPoint point)
        {
            var pointStartDirectionEnd = new PdfPoint(point, Point);
            return pointStartDirectionEnd.Subtract(Direction.DeepCopy().Scale(
                pointStartDirectionEnd.DeepCopy().DotProduct(Direction)));
        }

        /// <summary>
        /// q is perpendicular to the other line, so q·(Point + λ·Direction − other.Point)=0 picks
        /// out the λ where this line meets it. Parallel lines return null before the division by a
        /// near-zero q·Direction.
        /// </summary>
        public PdfPoint GetIntersection(PdfLine other, int decimalTolerance = 6)
        {
            if (Direction.IsParallel(other.GetDirection(), decimalTolerance))
            {
                return null;
            }

            var differenceVector = new PdfPoint(other.Point, Point);
            var q = other.GetDirection().DeepCopy().GetPerpendicularCounterClockwise();

            var lambda = -1 * q.DotProduct(differenceVector) / q.DotProduct(Direction);

            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }

        public bool IsParallel(PdfLine otherLine, int decimalTolerance = 6)
        {
            return otherLine != null && Direction.IsParallel(otherLine.Direction, decimalTolerance);
        }

        public PdfPoint GetDirection()
        {
            return Direction;
        }

        public bool Equals(PdfLine other)
        {
            return Equals(other, 6);
        }

        public bool Equals(PdfLine other, int decimalTolerance)
        {
            if (other == null)
            {
                return false;
            }

            return Direction.IsParallel(other.Direction, decimalTolerance) &&
                   IsPointOnLine(other.Point, decimalTolerance);
        }

        public PdfPoint NearestPointOnLine(PdfPoint point)
        {
            var pointStartDirectionEnd = new PdfPoint(point, Point);
            return pointStartDirectionEnd.Subtract(Direction.DeepCopy().Scale(pointStartDirectionEnd
                .DeepCopy().DotProduct(Direction)));
        }

        /// <summary>
        /// A positive offset moves the line along the counterclockwise normal of Direction, and a
        /// negative one moves it the other way. The Direction itself is unchanged.
        /// </summary>
        public PdfLine Offset(double offset)
        {
            var direction = Direction.DeepCopy().GetPerpendicularCounterClockwise();
            Point.Add(direction.Scale(offset));
            return this;
        }

        /// <summary>
        /// Rebuilding from Point and Point+Direction gives an independent Point with the same unit
        /// direction.
        /// </summary>
        public PdfLine DeepCopy()
        {
            return new PdfLine(Point.DeepCopy(), Point.DeepCopy().Add(Direction));
        }
    }
}
