/*
 * Models an unbounded 2D line as a base Point plus a Direction that the two-point constructor
 * normalizes, and answers projection, distance, side and parametric queries from these two
 * members. Positions along the line are lambdas: GetPointOnLine turns a lambda into Point +
 * lambda·Direction, Get1DLineSegment and GetPoint1D turn points back into signed lambdas, and
 * GetLineSegment reverses that mapping. Intersection, parallel, on-line and equality checks are
 * handed to calculator objects and come back as tolerance builders that the caller finishes with a
 * tolerance, as the IsIntersectingDefault methods do with ToleranceDefault. Add, Subtract and
 * Offset act on the stored Point and return this line instead of a new one.
 */
using Common.Enum;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Geometry.Intersection;
using Common.Geometry.IsOn;
using Common.Geometry.Line;
using Common.Geometry.LineRayCalculations;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry
{
    /// <summary>
    /// Line2D is represented by one point (point) and a direction vector(direction)
    /// Line2D is not represented by two points since they might coincide in this case the definition would break
    /// Note: A line-point is not really applicable for a plane, use Point2D.
    /// </summary>
    public sealed class Line2D : ILine2D<Line2D, Line3D>, IBox2DExtension, IDirection<Point2D>,
        ILineRayIntersectionCount
    {
        /// <summary>
        /// Base point of the line; it is lambda 0 in GetPointOnLine and the origin of the 1D
        /// positions from GetPoint1D and Get1DLineSegment.
        /// </summary>
        public Point2D Point { get; }

        /// <summary>
        /// NearestPointOnLine and the 1D projections scale by a plain dot product without dividing
        /// by the squared length of this vector, so their results are true distances only while it
        /// has unit length.
        /// </summary>
        public Point2D Direction { get; }

        /// <summary>
        /// point1 is kept as Point, and Direction is the normalized vector formed from point1 and
        /// point2.
        /// </summary>
        internal Line2D(Point2D point1, Point2D point2)
        {
            Point = point1;
            Direction = new Point2D(point1, point2).ConvertToUnitVector();
        }

        public double GetLambdaToNearestPoint(Point2D point)
        {
            // Projects the point onto the line, then recovers lambda by dividing one coordinate
            // offset by the matching Direction component: X is used unless it is within 1e-12 of
            // zero (a vertical line), in which case Y is used. Example: Point (0,0), Direction
            // (0.6,0.8) and point (3,4) project to (3,4), giving 3 / 0.6 = 5.
            var nearestPointOnLine = NearestPointOnLine(point);
            if (System.Math.Pow(10, -12) < System.Math.Abs(Direction.X))
            {
                return (nearestPointOnLine.X - Point.X) / Direction.X;
            }
            return (nearestPointOnLine.Y - Point.Y) / Direction.Y;
        }

        public Point2D GetPointOnLine(double lambda)
        {
            // Returns Point + lambda·Direction, built from deep copies of both members.
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }

        public double GetYAtXLocation(double x)
        {
            // A near-vertical line (|Direction.X| < 1e-6) has no single y for a given x, so NaN is
            // returned. Otherwise x is turned into a lambda and that point is evaluated: for Point
            // (1,2), Direction (0.6,0.8) and x = 4, lambda = 5 and y = 2 + 5·0.8 = 6.
            if (System.Math.Abs(Direction.X) < System.Math.Pow(10, -6))
            {
                return double.NaN;
            }
            var lambda = (x - Point.X) / Direction.X;
            var pointOnLine = GetPointOnLine(lambda);
            return pointOnLine.Y;
        }

        public double GetXAtYLocation(double y)
        {
            // Mirror image of GetYAtXLocation: NaN for a near-horizontal line, otherwise y is
            // turned into a lambda and that point's X is returned.
            if (System.Math.Abs(Direction.Y) < System.Math.Pow(10, -6))
            {
                return double.NaN;
            }
            var lambda = (y - Point.Y) / Direction.Y;
            var pointOnLine = GetPointOnLine(lambda);
            return pointOnLine.X;
        }


        public double DistanceToPoint(Point2D point)
        {
            // The length of the perpendicular part returned by GetVectorFromLineToPoint is the
            // perpendicular distance to the line.
            return GetVectorFromLineToPoint(point).GetLength();
        }

        public Point2D NearestPointOnLine(Point2D point)
        {
            // The dot product of Direction with the vector from Point to the query point is the
            // lambda of the foot point, which is then evaluated the same way as in GetPointOnLine.
            var pointPoint = new Point2D(Point, point);
            var dotProduct = Direction.DotProduct(pointPoint);
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(dotProduct));
        }

        public Point2D GetVectorFromLineToPoint(Point2D point)
        {
            // Removes from the difference vector its component along Direction, leaving only the
            // part perpendicular to the line.
            var differencePoint = new Point2D(point, Point);
            return differencePoint.Subtract(
                Direction.DeepCopy().Scale(differencePoint.DeepCopy().DotProduct(Direction)));
        }

        public Line2D Add(Point2D pointToAdd)
        {
            // Translates the line by moving only its base point; Direction is unchanged, and this
            // same instance is returned so calls can be chained.
            Point.Add(pointToAdd);
            return this;
        }

        public Line2D Subtract(Point2D pointToSubtract)
        {
            Point.Subtract(pointToSubtract);
            return this;
        }

        /// <summary>
        /// An unbounded line gets an unbounded box. A vertical line is bounded only in X and a
        /// horizontal one only in Y, with components below 1e-20 counting as zero; any other
        /// direction spans the full double range on both axes.
        /// </summary>
        public BoundingBox2D GetBoundingBox2D()
        {

            if (System.Math.Abs(Direction.X) < System.Math.Pow(10, -20))
                return new BoundingBox2D(new Point2D(Point.X, double.MinValue), new Point2D(Point.X, double.MaxValue));

            if (System.Math.Abs(Direction.Y) < System.Math.Pow(10, -20))
                return new BoundingBox2D(new Point2D(double.MinValue, Point.Y), new Point2D(double.MaxValue, Point.Y));

            return new BoundingBox2D(new Point2D(double.MinValue, double.MinValue), new Point2D(double.MaxValue, double.MaxValue));

        }

        public Point2D GetDirection()
        {
            return Direction;
        }

        public LocationToLine LocationToLine(Point2D point)
        {
            // The sign of the determinant of Direction and the vector to the point decides the
            // side: magnitudes under 1e-6 count as on the line, positive values as Left and
            // negative values as Right.
            var determinant = Direction.Determinant(new Point2D(Point, point));

            if (System.Math.Abs(determinant) < System.Math.Pow(10, -6))
                return global::Common.Enum.LocationToLine.OnLine;

            if (0 < determinant)
                return global::Common.Enum.LocationToLine.Left;

            // Only a NaN determinant reaches the OnLine branch here, because every comparison with
            // NaN is false.
            return determinant < 0 ? global::Common.Enum.LocationToLine.Right : global::Common.Enum.LocationToLine.OnLine;
        }

        public Line2D Offset(double offset)
        {
            // The normal comes from a copy of Direction. A positive offset moves Point along the
            // counterclockwise perpendicular, a negative one moves it the other way, and this
            // instance is returned.
            Point2D normal = Direction.DeepCopy().GetPerpendicularCounterClockwise();
            Point.Add(normal.Scale(offset));
            return this;
        }

        public Line3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            // A Line3D needs two points, so Point and the point at lambda 1 are both transformed
            // and then joined by the Line3D builder.
            var transformedPoint = Point.TransformLocalToGlobal(quaternion, placement);
            var pointOnLine = GetPointOnLine(1);

            var transformedOnLine = pointOnLine.TransformLocalToGlobal(quaternion, placement);
            return Line3D.NewLine().StartPoint(transformedPoint).EndPoint(transformedOnLine);
        }



        public IEnumerable<double> AbsoluteDistanceToLine(IEnumerable<Point2D> points)
        {
            var absoluteDistanceToLine = new List<double>();
            // Measures the vertical gap |y − line y at that x|, not the perpendicular distance.
            // For a near-vertical line every entry is NaN, because GetYAtXLocation returns NaN.
            // The list is filled eagerly.
            foreach (var point in points)
            {
                var yValue = GetYAtXLocation(point.X);
                absoluteDistanceToLine.Add(System.Math.Abs(point.Y - yValue));
            }

            return absoluteDistanceToLine;
        }

        /// <summary>
        /// Each GetIntersection and IsIntersecting overload wraps this line and the other shape in
        /// a calculator and returns its tolerance builder; no result is computed in this class.
        /// </summary>
        public IToleranceBuilder<Point2D> GetIntersection(Line2D line)
        {
            return new Line2DLine2DIntersection(this, line).InitializeToleranceBuilder();
        }


        public IToleranceBuilder<Point2D> GetIntersection(LineSegment2D lineSegment)
        {
            return new Line2DLineSegment2DIntersection(this, lineSegment).InitializeToleranceBuilder();
        }


        public IToleranceBuilder<Point2D> GetIntersection(LineRay2D lineRay2D)
        {
            return new Line2DLineRayIntersection(this, lineRay2D).InitializeToleranceBuilder();
        }


        /// <summary>
        /// Arc and circle calculators take the curve first and this line second, and they yield a
        /// list of points instead of a single point.
        /// </summary>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
        {
            return new ArcLine2DIntersection(arc, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle)
        {
            return new CircleLine2DIntersection(circle, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Line2D line)
        {
            return new Line2DLine2DIsIntersecting(this, line).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(LineSegment2D lineSegment)
        {
            return new Line2DLineSegment2DIsIntersecting(this, lineSegment).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(LineRay2D lineRay2D)
        {
            return new Line2DLineRayIsIntersecting(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
        {
            return new ArcLine2DIsIntersecting(arc, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
        {
            return new CircleLine2DIsIntersecting(circle, this).InitializeToleranceBuilder();
        }


        /// <summary>
        /// Applies the default tolerance to the IsIntersecting builder and returns the resulting
        /// bool.
        /// </summary>
        public bool IsIntersectingDefault(Line2D line2D)
        {
            return IsIntersecting(line2D).ToleranceDefault();
        }

        public bool IsIntersectingDefault(LineSegment2D lineSegment2D)
        {
            return IsIntersecting(lineSegment2D).ToleranceDefault();
        }

        public bool IsIntersectingDefault(LineRay2D lineRay2D)
        {
            return IsIntersecting(lineRay2D).ToleranceDefault();
        }

        public LineSegment1D Get1DLineSegment(LineSegment2D lineSegment)
        {
            // Maps segment endpoints to signed positions along the line: d·p − d·Point equals d·(p
            // − Point), which is the lambda of p's projection. Example: Point (1,0), Direction
            // (1,0) and endpoints (3,5) and (−2,1) give 2 and −3.
            var direction = GetDirection();
            var dotPoint = direction.DotProduct(Point);
            return LineSegment1D.NewLineSegment()
                .Point1(direction.DotProduct(lineSegment.Point1) - dotPoint)
                .Point2(direction.DotProduct(lineSegment.Point2) - dotPoint);
        }

        public double GetPoint1D(Point2D point)
        {
            // A null point gives NaN instead of a position; otherwise the projection is the same
            // one Get1DLineSegment uses.
            if (point == null)
            {
                return double.NaN;
            }

            var direction = GetDirection();
            var dotPoint = direction.DotProduct(Point);
            return direction.DotProduct(point) - dotPoint;
        }

        public bool IsIntersectingDefault(Arc2D arc)
        {
            return IsIntersecting(arc).ToleranceDefault();
        }

        public bool IsIntersectingDefault(Circle2D circle)
        {
            return IsIntersecting(circle).ToleranceDefault();
        }

        public List<Point2D> GetEndPoints()
        {
            // An unbounded line has no end points, so the list is always empty.
            return new List<Point2D>();
        }

        


        public ILineRayGeometry CreateGeometry()
        {
            // A new LineRayGeometry is created on each call.
            return new LineRayGeometry();
        }



        public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay2D lineRay2D)
        {
            return new Line2DLineRayIntersections(this,lineRay2D).InitializeToleranceBuilder();
        }

        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            // The direction argument is not read. The result is the two corners of
            // GetBoundingBox2D, so for a slanted line they are the extreme double values.
            BoundingBox2D boundingBox2D = GetBoundingBox2D();
            return new List<Point2D> { boundingBox2D.MinimumPoint, boundingBox2D.MaximumPoint };
        }





        public IToleranceBuilder<bool> IsParallel(Point2D direction)
        {
            // Compares this line's Direction with the given vector through a tolerance calculator.
            return new IsParallelToleranceCalculator(GetDirection(),direction).InitializeToleranceBuilder();
        }



        public IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D)
        {
            // Counts intersections by wrapping the single-point line–ray intersection calculator
            // in a counter.
            return new CalculateToleranceCounter<Point2D>(new Line2DLineRayIntersection(this,lineRay2D)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnLine2D(this, point).InitializeToleranceBuilder();
        }

        public Line2D DeepCopy()
        {
            // Builds a new line from copies of Point and Direction through the fluent builder.
            return NewLine().StartPoint(Point.DeepCopy()).Direction(Direction.DeepCopy());
        }

        public Line2D ShallowCopy()
        {
            // MemberwiseClone copies references, so the clone shares the same Point and Direction
            // instances with this line, unlike DeepCopy.
            return (Line2D) MemberwiseClone();
        }

        public static ILineInitializeBuilder NewLine()
        {
            return new LineBuilder();
        }



        public LineSegment2D GetLineSegment(LineSegment1D lineSegment1D)
        {
            // Reverses Get1DLineSegment: each 1D position is used as a lambda and evaluated with
            // GetPointOnLine.
            return LineSegment2D.NewLineSegment().Point1(GetPointOnLine(lineSegment1D.Point1))
                .Point2(GetPointOnLine(lineSegment1D.Point2));
        }

        public IEnumerable<LineSegment2D> GetLineSegments(IEnumerable<LineSegment1D> lineSegments1D)
        {
           // ToList materializes the mapped segments, so the result is not re-evaluated on each
           // enumeration.
           return lineSegments1D.Select(GetLineSegment).ToList();
        }

        public LineSegment2D InfinityLineSegment()
        {
            // Returns a segment from lambda −1e14 to 1e14, centred on Point; with a unit Direction
            // it is 2e14 long.
            return LineSegment2D.NewLineSegment().Point1(GetPointOnLine(-System.Math.Pow(10,14))).Point2(GetPointOnLine(System.Math.Pow(10, 14)));
        }

        public IToleranceBuilder<bool> Equals(Line2D other)
        {
            // A tolerance-based comparison that returns a builder rather than a bool; it does not
            // override object.Equals.
            return new EqualsLine2D(this, other).InitializeToleranceBuilder();
        }
    }
}
