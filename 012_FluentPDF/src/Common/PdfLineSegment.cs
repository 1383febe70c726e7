/*
 * A finite segment between two points kept in a canonical order: Point1 has the smaller x, or the
 * smaller y when the x values are equal within 1e-6. Most operations change the segment in place
 * and return this for chaining, while the geometric queries build a PdfLine, a BoundingBox2D or a
 * PdfPoint vector from the two endpoints. Only the constructor and Round reapply the ordering.
 */
using System;
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    internal sealed class PdfLineSegment : IBoundingBox, IFluentInterface
    {
        public PdfPoint Point1 { get; private set; }
        public PdfPoint Point2 { get; private set; }

        public PdfLineSegment(IPoint point1, IPoint point2)
        {
            // Both endpoints are deep-copied, so later in-place operations never touch the
            // caller's points.
            Point1 = point1.CastToPdfPoint().DeepCopy();
            Point2 = point2.CastToPdfPoint().DeepCopy();
            FixPointOrder();
        }

        public bool Equals(PdfLineSegment other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// Accepts matching endpoints in either order.
        /// </summary>
        public bool Equals(PdfLineSegment other, int decimalTolerance)
        {
            if (other == null)
            {
                return false;
            }

            if (Point1.Equals(other.Point1, decimalTolerance) && Point2.Equals(other.Point2, decimalTolerance))
            {
                return true;
            }

            if (Point1.Equals(other.Point2, decimalTolerance) && Point2.Equals(other.Point1, decimalTolerance))
            {
                return true;
            }

            return false;
        }

        public PdfPoint GetDirection()
        {
            return new PdfPoint(Point1, Point2).ConvertToUnitVector();
        }

        public PdfLineSegment Add(PdfPoint translation)
        {
            Point1.Add(translation);
            Point2.Add(translation);
            return this;
        }
        
        /// <summary>
        /// Adds endpoint to endpoint without reordering.
        /// </summary>
        public PdfLineSegment Add(PdfLineSegment translation)
        {
            Point1.Add(translation.Point1);
            Point2.Add(translation.Point2);
            return this;
        }

        public PdfLineSegment Subtract(PdfPoint translation)
        {
            Point1.Subtract(translation);
            Point2.Subtract(translation);
            return this;
        }
        
        public PdfLineSegment Subtract(PdfLineSegment translation)
        {
            Point1.Subtract(translation.Point1);
            Point2.Subtract(translation.Point2);
            return this;
        }

        /// <summary>
        /// Rounding can make two x values equal, so the order is checked again afterwards.
        /// </summary>
        public PdfLineSegment Round(int decimals)
        {
            Point1.Round(decimals);
            Point2.Round(decimals);
            FixPointOrder();
            return this;
        }

        public PdfPoint GetVector()
        {
            return new PdfPoint(Point1, Point2);
        }

        public double GetLength()
        {
            return GetVector().VectorLength();
        }

        public PdfPoint GetCenter()
        {
            return Point1.DeepCopy().Translate(Point2.DeepCopy().Subtract(Point1).Scale(0.5));
        }

        public bool IsParallel(PdfLineSegment otherLine, int decimalTolerance = 6)
        {
            return otherLine != null
                   && new PdfPoint(Point1, Point2).IsParallel(
                       new PdfPoint(otherLine.Point1, otherLine.Point2), decimalTolerance);
        }

        /// <summary>
        /// Returns 0 for collinear, 1 for a positive determinant (counterclockwise) and 2
        /// otherwise. Determinants below 10^−decimalTolerance in size count as collinear.
        /// </summary>
        private static int Orientation(PdfLineSegment lineSegment2DSegment, PdfPoint point, int decimalTolerance = 6)
        {
            var startEnd = new PdfPoint(lineSegment2DSegment.Point2, lineSegment2DSegment.Point1);
            var startPoint = new PdfPoint(lineSegment2DSegment.Point2, point);

            var crossProduct = startEnd.Determinant(startPoint);

            if (Math.Abs(crossProduct) < Math.Pow(10, -decimalTolerance))
            {
                return 0; // colinear
            }

            if (crossProduct > 0)
            {
                return 1; // counterclockwise
            }

            return 2; // clockwise
        }

        private void FixPointOrder()
        {
            // For example, (5,1),(2,3) becomes (2,3),(5,1). When the x values match, as in
            // (1,4),(1,2), the point with the lower y goes first: (1,2),(1,4).
            if (Point2.GetX() < Point1.GetX() - Math.Pow(10,-6))
            {
                SwitchPointOrder();
                return;
            }

            // The same 1e-6 tolerance as above treats nearly equal x values as equal.
            if (Math.Abs(Point1.GetX() - Point2.GetX()) < Math.Pow(10, -6) && Point2.GetY() < Point1.GetY())
            {
                SwitchPointOrder();
            }
        }

        private void SwitchPointOrder()
        {
            // Point1 is copied first so the original value survives its reassignment.
            var tmp = Point1.DeepCopy();
            Point1 = Point2;
            Point2 = tmp;
        }

        /// <summary>
        /// Both endpoints move by the same perpendicular vector, so the length and direction stay
        /// the same.
        /// </summary>
        public PdfLineSegment Offset(double offset)
        {
            var m = GetDirection().GetPerpendicularCounterClockwise().Scale(offset);
            Point1.Add(m);
            Point2.Add(m);
            return this;
        }

        public PointLocationToLine PointLocationToLine(PdfPoint point)
        {
            var p1P2 = new PdfPoint(Point1, Point2);
            var p1p = new PdfPoint(Point1, point);

            // The cross product is rounded to two decimals, so a value smaller than 0.005 in size
            // counts as OnLine. A positive value means counterclockwise of Point1→Point2.
            var cpRounded = Math.Round(p1P2.CrossProduct(p1p), 2);

            if (cpRounded > 0)
            {
                return FluentPDF.Enum.PointLocationToLine.CounterClockwise;
            }

            if (cpRounded == 0)
            {
                return FluentPDF.Enum.PointLocationToLine.OnLine;
            }

            return FluentPDF.Enum.PointLocationToLine.ClockWise;
        }

        /// <summary>
        /// Returns the unit normal on the point's side of the segment, or the zero vector when the
        /// rounded cross product is 0.
        /// </summary>
        public PdfPoint GetDirectionTowardPoint(PdfPoint point)
        {
            var p1P2 = new PdfPoint(Point1, Point2);
            var p1p = new PdfPoint(Point1, point);

            var cpRounded = Math.Round(p1P2.CrossProduct(p1p), 2);

            if (cpRounded > 0)
            {
                return p1P2.GetPerpendicularCounterClockwise().ConvertToUnitVector();
            }

            if (cpRounded < 0)
            {
                return p1P2.GetPerpendicularClockwise().ConvertToUnitVector();
            }

            return new PdfPoint(0,0);
        }

        public double DistanceToPoint(PdfPoint point)
        {
            // Adding the point back turns the relative result into the foot of the perpendicular.
            // When the foot lies within the segment the distance is the perpendicular distance,
            // which is 0 for a point on the segment. Otherwise it is the distance to the nearer endpoint.
            var pointOnLine = GetLine().NearestPointOnLine(point).Add(point);

            return IsOn(pointOnLine)
                ? point.Distance(pointOnLine)
                : Math.Min(point.Distance(Point1), point.Distance(Point2));
        }

        public bool IsOn(PdfPoint point)
        {
            if (point == null)
            {
                return false;
            }

            if (!GetLine().IsPointOnLine(point))
            {
                return false;
            }

            // The line test alone accepts the whole infinite line, so the bounding box limits the
            // result to the segment's own extent.
            return GetBoundingBox2D().IsPointInside(point);
        }

        /// <summary>
        /// The two rows form the matrix (c, −s; s, c) applied about the pivot. With rotationVector
        /// (cos θ, sin θ), this is a rotation by θ. For example, (0,1) turns (1,0) into (0,1)
        /// around the origin. A vector of another length also scales the segment. The endpoints are
        /// not reordered afterwards.
        /// </summary>
        public PdfLineSegment RotateAroundPoint(PdfPoint pointToRotateAround, PdfPoint rotationVector)
        {
            var matrix1 = new PdfPoint(rotationVector.GetX(), -rotationVector.GetY());
            var matrix2 = new PdfPoint(rotationVector.GetY(), rotationVector.GetX());

            Subtract(pointToRotateAround);
            Point1 = new PdfPoint(Point1.DeepCopy().DotProduct(matrix1), Point1.DotProduct(matrix2));
            Point2 = new PdfPoint(Point2.DeepCopy().DotProduct(matrix1), Point2.DotProduct(matrix2));
            Add(pointToRotateAround);

            return this;
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            return new BoundingBox2D(Point1, Point2);
        }

        public PdfLine GetLine()
        {
            return new PdfLine(Point1, Point2);
        }

        /// <summary>
        /// Scales about the origin, not about the segment's centre.
        /// </summary>
        public PdfLineSegment Scale(double scaleValue)
        {
            Point1.Scale(scaleValue);
            Point2.Scale(scaleValue);
            return this;
        }

        /// <summary>
        /// Both corner methods take the per-axis minimum or maximum on a copy, so Point1 is not
        /// changed.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            return Point1.DeepCopy().MinimumSize(Point2);
        }

        public PdfPoint RightTopCorner()
        {
            return Point1.DeepCopy().MaximumSize(Point2);
        }

        /// <summary>
        /// Goes through the constructor, which copies both endpoints again and reapplies the
        /// ordering.
        /// </summary>
        public PdfLineSegment DeepCopy()
        {
            return new PdfLineSegment(Point1, Point2);
        }

        Type IFluentInterface.GetType() => GetType();
    }
}
