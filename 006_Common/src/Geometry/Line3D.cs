/*
 * Models an unbounded 3D line as a base Point and a normalized Direction, and provides the
 * geometry built on them: evaluating points by lambda, projecting points and segments onto the
 * line, distances and closest points to other lines, and line–line and line–plane intersection.
 * Positions along the line are signed scalars d·(p − Point); Get1DScalars, Get1DLineSegment and
 * GetPoint1D produce them, and GetLineSegment or GetLineSegments turn them back into 3D segments
 * through GetPointOnLine. Rotate acts on the stored Point and Direction and returns the same
 * instance. TransformGlobalToLocal maps the line into a local 2D Line2D. Segment splitting,
 * on-line tests and equality are handed to calculators and returned as tolerance builders.
 */
using Common.Enum;
using Common.FileManagement;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line3D;
using Common.Geometry.Common;
using Common.Geometry.Line;
using Common.Geometry.Line.Operations;
using Common.Geometry.LineRayCalculations;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using MoreLinq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
namespace Common.Geometry
{
    /// <summary>
    /// Line3D is represented by one point (point) and a direction vector(direction)
    /// Line3D is not represented by two points since they might coincide in this case the definition would break
    /// Note: A line-point is not really applicable for a plane, use Point3D.
    /// </summary>
    public sealed class Line3D : IObjectRotation<Line3D>, IStringConverter, ILine3DExtensions,
        IEquals<Line3D>, ICloneable<Line3D>, IDirection<Point3D>, ILocalTransformation<Line2D>
    {
        /// <summary>
        /// Base point; it is lambda 0 and the origin of all 1D scalars.
        /// </summary>
        public Point3D Point { get; }

        /// <summary>
        /// Projections and distances below use this vector without dividing by its length, so their
        /// results depend on it having unit length.
        /// </summary>
        public Point3D Direction { get; }

        internal Line3D(Point3D point1, Point3D point2)
        {
            Point = point1;
            Direction = new Point3D(point1, point2).ConvertToUnitVector();
        }

        public Point3D GetPointOnLine(double lambda)
        {
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }


        public Point3D GetIntersection(Line3D otherLine)
        {
            // Uses 1e-6 both as the parallel threshold and as the coplanarity threshold.
            return GetIntersection(otherLine, System.Math.Pow(10, -6));
        }

        public Point3D GetIntersection(Line3D otherLine, double tolerance)
        {

            // Parallel lines (cross product of the directions shorter than tolerance) and skew
            // lines (triple product of the base-point vector with that cross product at or above
            // tolerance) give null. Otherwise the crossing lies at scalar = ((Q − P) × d2)·(d1 ×
            // d2) / |d1 × d2|² along this line.
            var pointVector = new Point3D(Point, otherLine.Point);
            var directionCross = Direction.DeepCopy().CrossProduct(otherLine.Direction);

            if (System.Math.Abs(directionCross.GetLength()) < tolerance)
            {
                return null;
            }

            var lineDir1PointerVector = pointVector.DeepCopy().CrossProduct(otherLine.Direction);
            var dotProduct = pointVector.DotProduct(directionCross);

            if (tolerance < directionCross.GetLength() && System.Math.Abs(dotProduct) < tolerance)
            {
                // Example: P = (0,0,0), d1 = (1,0,0), Q = (2,1,0), d2 = (0,1,0) give d1 × d2 =
                // (0,0,1) and (Q − P) × d2 = (0,0,2), so scalar = 2 and the result is (2,0,0).
                var scalar = lineDir1PointerVector.DotProduct(directionCross) /
                             (directionCross.X * directionCross.X + directionCross.Y * directionCross.Y + directionCross.Z * directionCross.Z);
                return GetPointOnLine(scalar);
            }
            return null;
        }

        /// <summary>
        /// Defaults to 6 decimal precision
        /// </summary>
        public bool IsParallel(Line3D otherLine, int decimalTolerance = 6)
        {
            // Turns a count of decimals into a tolerance, for example 6 into 1e-6.
            return IsParallel(otherLine, System.Math.Pow(10, -decimalTolerance));
        }

        public bool IsParallel(Line3D otherLine, double tolerance)
        {
            // A null line is reported as not parallel instead of throwing.
            if (otherLine == null)
                return false;
            return Direction.IsParallel(otherLine.Direction, tolerance);
        }

        public bool IsParallel(ILine3DExtensions otherLine, double tolerance)
        {
            // Resolves any ILine3DExtensions to its Line3D and compares with the same tolerance.
            return IsParallel(otherLine.Get3DLine(), tolerance);
        }

        public bool IsParallel(Point3D direction, int decimalTolerance = 6)
        {
            if (direction == null)
                return false;
            // The decimal count is passed straight to Point3D.IsParallel without being converted
            // to a tolerance.
            return Direction.IsParallel(direction, decimalTolerance);
        }

        public Point3D GetIntersection(Plane plane)
        {
            // Delegates to the plane, passing 6 as the precision argument.
            return plane.GetIntersectionPoint(this, 6);
        }
        

        public IToleranceBuilder<bool> IsOn(Point3D point)
        {
            return new IsPointOnLine3D(this, point).InitializeToleranceBuilder();
        }



        public IEnumerable<LineSegment3D> GetLineSegments(List<double> scalars)
        {
            // Joins consecutive scalars into segments in the order given: n scalars give n − 1
            // segments, and fewer than two give an empty list. Example: [0, 2, 5] gives segments
            // for lambdas 0–2 and 2–5.
            var lineSegments = new List<LineSegment3D>();
            for (var i = 0; i < scalars.Count - 1; i++)
            {
                var lineSegment = LineSegment3D.NewLineSegment().Point1(GetPointOnLine(scalars[i]))
                    .Point2(GetPointOnLine(scalars[i + 1]));
                lineSegments.Add(lineSegment);
            }
            return lineSegments;
        }


        public LineSegment3D GetLineSegment(LineSegment1D lineSegment1D)
        {
            return LineSegment3D.NewLineSegment().Point1(GetPointOnLine(lineSegment1D.Point1))
                .Point2(GetPointOnLine(lineSegment1D.Point2));
        }

        public IEnumerable<LineSegment3D> GetLineSegments(IEnumerable<LineSegment1D> lineSegments1D)
        {
            return lineSegments1D.Select(GetLineSegment).ToList();
        }


        public List<double> GetOrdered1DScalars(IEnumerable<Point3D> points)
        {
            // Sorted ascending, because Get1DScalars returns the values in HashSet order.
            return Get1DScalars(points).OrderBy(x => x).ToList();
        }

        public LineSegment1D Get1DLineSegment(LineSegment3D lineSegment)
        {
            // Projects both endpoints to signed positions d·(p − Point) along the line.
            var direction = GetDirection();
            double dotPoint = direction.DotProduct(Point);
            return LineSegment1D.NewLineSegment()
                .Point1(direction.DotProduct(lineSegment.Point1) - dotPoint)
                .Point2(direction.DotProduct(lineSegment.Point2) - dotPoint);
        }

        public List<LineSegment1D> Get1DLineSegment(List<LineSegment3D> lineSegments)
        {
            var direction = GetDirection();
            // Same projection as the single-segment overload, with d·Point computed once for the
            // whole list and the result list sized to the input count.
            var  dotPoint = direction.DotProduct(Point);
            var lineSegments1D =
                new List<LineSegment1D>(lineSegments.Count);
            foreach (var lineSegment in lineSegments)
            {
                lineSegments1D.Add(LineSegment1D.NewLineSegment()
                    .Point1(direction.DotProduct(lineSegment.Point1) - dotPoint)
                    .Point2(direction.DotProduct(lineSegment.Point2) - dotPoint));
            }

            return lineSegments1D;
        }

        public double GetPoint1D(Point3D point)
        {
            var direction = GetDirection();
            var dotPoint = direction.DotProduct(Point);
            return direction.DotProduct(point) - dotPoint;
        }

        public List<double> Get1DScalars(IEnumerable<Point3D> points)
        {
            var direction = GetDirection();
            var dotPoint = direction.DotProduct(Point);

            // Scalars are rounded to 6 decimals and collected in a HashSet, so points whose
            // positions match after rounding, such as 1.0000001 and 1.0000004, yield a single
            // value; the order of the returned list is not defined.
            var scalars = new HashSet<double>();
            foreach (var point in points)
            {
                var scalar = direction.DotProduct(point) - dotPoint;
                scalars.Add(System.Math.Round(scalar, 6));
            }

            return scalars.ToList();

        }

        public double Get1DScalar(Point3D point)
        {
            // A null point gives NaN; otherwise the calculation is identical to GetPoint1D.
            if (point == null)
            {
                return double.NaN;
            }

            var direction = GetDirection();
            var dotPoint = direction.DotProduct(Point);
            return direction.DotProduct(point) - dotPoint;
        }

        public double GetLambdaToNearestPoint(Point3D point)
        {
            
            // Projects the point first, so the lambda refers to its foot on the line.
            var nearestPointOnLine = NearestPointOnLine(point);

            var directionAbs = Direction.DeepCopy().Abs();

            // Divide by the largest component of the direction, so the division is as exact as it
            // can be. If components tie, the first of them in X, Y, Z order is used.
            if (System.Math.Max(directionAbs.Y, directionAbs.Z) <= directionAbs.X)
            {
                return (nearestPointOnLine.X - Point.X) / Direction.X;
            }

            if (System.Math.Max(directionAbs.X, directionAbs.Z) <= directionAbs.Y)
            {
                return (nearestPointOnLine.Y - Point.Y) / Direction.Y;
            }

            if (System.Math.Max(directionAbs.X, directionAbs.Y) < directionAbs.Z)
            {
                return (nearestPointOnLine.Z - Point.Z) / Direction.Z;
            }

            // Reached only when none of the three comparisons holds. For finite components that
            // cannot happen, because the third branch catches a strictly largest Z, so only NaN
            // components end here.
            return (nearestPointOnLine.X - Point.X) / Direction.X;
        }


        public double DistanceToPoint(Point3D point)
        {
            // The cross product of the difference vector with Direction has length
            // |difference|·sin(angle), which is the perpendicular distance when Direction has unit
            // length.
            return new Point3D(point, Point).CrossProduct(Direction).GetLength();
        }

        public Point3D NearestPointOnLine(Point3D point)
        {
            // The dot product with the vector from Point to the query point is the foot point's
            // lambda; Point plus that multiple of Direction is returned.
            var pointPoint = new Point3D(Point, point);
            var dot = Direction.DotProduct(pointPoint);
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(dot));
        }

        public LineSegment3D NearestLineSegmentOnLine(LineSegment3D lineSegment3D)
        {
            // Projects each endpoint separately, so a segment perpendicular to the line collapses
            // to one point repeated.
            return LineSegment3D.NewLineSegment().Point1(NearestPointOnLine(lineSegment3D.Point1))
                .Point2(NearestPointOnLine(lineSegment3D.Point2));
        }


        public Point3D PerpendicularVectorFromPointToLine(Point3D point)
        {
            // Vector formed from the foot point and the given point; its length equals
            // DistanceToPoint.
            return new Point3D(NearestPointOnLine(point), point);
        }

        public Line2D GetLine2D()
        {
            // Builds the 2D line from explicit Point2D conversions of copies of Point and
            // Direction, using the builder's Direction step.
            return Line2D.NewLine().StartPoint((Point2D)Point.DeepCopy()).Direction((Point2D)Direction.DeepCopy());
        }

        public Line3D Rotate(Quaternion quaternion)
        {
            // Rotates both members through Point3D.Rotate and returns this instance, not a copy.
            Direction.Rotate(quaternion);
            Point.Rotate(quaternion);
            return this;
        }

        public Line3D DeepCopy()
        {
            return NewLine().StartPoint(Point.DeepCopy()).Direction(Direction.DeepCopy());
        }

        public Line3D ShallowCopy()
        {
            // MemberwiseClone shares the Point and Direction instances with this line, whereas
            // DeepCopy creates new ones.
            return (Line3D) MemberwiseClone();
        }

        public static IStart3DPointBuilder<ILine3DDirectionBuilder<Line3D>> NewLine()
        {
            return new Line3DBuilder();
        }

        public string GetStringMessage()
        {
            return $"Point = {Point.GetStringMessage()}; Direction = {Direction.GetStringMessage()}";
        }

        public Line2D TransformGlobalToLocal(Quaternion quaternion, Point3D placement)
        {
            // Transforms Point and the point one Direction length further along into local 2D
            // coordinates. If the two local points compare equal, no 2D direction can be formed
            // and null is returned.
            Point2D localPoint = Point.TransformGlobalToLocal(quaternion, placement);
            Point2D localDirectionPoint = Point.DeepCopy().Add(Direction).TransformGlobalToLocal(quaternion, placement);
            if (localPoint.Equals(localDirectionPoint))
            {
                return null;
            }
            return Line2D.NewLine().StartPoint(localPoint).EndPoint(localDirectionPoint);
        }

        public override string ToString()
        {
            // Prints the line as a two-point construction made of Point and Point + Direction.
            return $"new {nameof(Line3D)}({Point}, {Point.DeepCopy().Add(Direction)})";
        }

        public IToleranceBuilder<bool> Equals(Line3D other)
        {
            // Tolerance-based equality returned as a builder; it does not override object.Equals.
            return new EqualsLine3D(this, other).InitializeToleranceBuilder();
        }

        public Point3D GetDirection()
        {
            return Direction;
        }

        public Line3D Get3DLine()
        {
            // Returns this instance, which is how the ILine3DExtensions overload of IsParallel
            // reaches a Line3D.
            return this;
        }

        public double DistanceToLine(Line3D other)
        {
            // For parallel lines, the component of the base-point difference along this line's
            // direction is removed, and the length of what remains is the distance. lengthSQ is
            // |Direction|², computed from the two points.
            if (IsParallel(other))
            {
                var pointOnLine = Point.DeepCopy().Add(Direction);
                var pointBetweenLines = other.Point.DeepCopy().Subtract(Point);
                var vectorToExtend = pointOnLine.DeepCopy().Subtract(Point);
                var lengthSQ = System.Math.Pow(pointOnLine.X - Point.X, 2) + System.Math.Pow(pointOnLine.Y - Point.Y, 2) +
                               System.Math.Pow(pointOnLine.Z - Point.Z, 2);

                return pointBetweenLines.Subtract(vectorToExtend.Scale(
                        pointBetweenLines.DeepCopy().DotProduct(vectorToExtend) / lengthSQ))
                    .GetLength();
            }
            // For non-parallel lines the distance is |(d1 × d2)·(P1 − P2)| / |d1 × d2|. Example:
            // d1 = (1,0,0) at the origin and d2 = (0,1,0) through (0,0,3) give |−3| / 1 = 3. The
            // parallel check above keeps the divisor away from zero.
            var pointingVector = this.Direction.DeepCopy().CrossProduct(other.Direction);

            return System.Math.Abs(pointingVector.DotProduct(this.Point.DeepCopy().Subtract(other.Point))) / pointingVector.GetLength();

        }

        public Point3D PointClosestToLine(Line3D other)
        {
            if (IsParallel(other))
            {
                // For parallel lines every point is equally close, so a copy of this line's base
                // point is returned.
                return Point.DeepCopy();
            }

            // Lambda on this line closest to the other line: scalar = (d2 × (d1 × d2))·(P2 − P1) /
            // |d1 × d2|². Example: d1 = (1,0,0) at the origin and d2 = (0,1,0) through (2,0,3)
            // give d1 × d2 = (0,0,1), d2 × that = (1,0,0) and scalar = 2, so the result is
            // (2,0,0).
            var cross = Direction.DeepCopy().CrossProduct(other.Direction);
            var scalar = other.Direction.DeepCopy().CrossProduct(cross).DotProduct(other.Point.DeepCopy().Subtract(Point)) /
                         cross.DotProduct(cross);
            return Point.DeepCopy().Add((Direction).DeepCopy().Scale(scalar));
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> SplitLineSegments(
            IEnumerable<LineSegment3D> lineSegments)
        {
            // Splitting is done by a calculator, and the caller supplies the tolerance through the
            // returned builder.
            return new SplitLineSegments(this, lineSegments).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> OnLine(IEnumerable<LineSegment3D> lineSegments)
        {
            // The segments lying on the line are selected by a calculator, again finished with a
            // tolerance through the returned builder.
            return new LineSegmentsOnLine(this, lineSegments).InitializeToleranceBuilder();
        }
    }
}
