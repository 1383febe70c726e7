/*
 * Models a 2D ray: a start point plus a unit direction, infinite on one side only. Intersection,
 * on-ray and parallel queries are handed to separate calculator objects, which return tolerance
 * builders so the caller picks the tolerance before anything is evaluated. Several conversions
 * reduce the ray to other shapes: an infinite Line2D, a very long LineSegment2D, an unbounded
 * BoundingBox2D, or a LineRay3D in global space. Add, Subtract, Round and Scale work through the
 * start point and return the same instance. The ray shares its Point and Direction objects with
 * any shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.LineRay;
using Common.Geometry.Common;
using Common.Geometry.Intersection;
using Common.Geometry.IsOn;
using Common.Geometry.LineRayCalculations;

namespace Common.Geometry
{
    using Math = System.Math;
    public sealed class LineRay2D : ILine2DExtensions, IDirection<Point2D>, ILine2D<LineRay2D, LineRay3D>, ILineRayIntersectionCount
    {
        public Point2D Point { get; }
        public Point2D Direction { get; }

        /// <summary>
        /// The direction is normalised here, so every ray built through this constructor holds a
        /// unit direction. DeepCopy also comes through here.
        /// </summary>
        internal LineRay2D(Point2D point, Point2D direction)
        {
            Point = point;
            Direction = direction.ConvertToUnitVector();
        }

        public bool Equals(LineRay2D other)
        {
            // Six decimals becomes a tolerance of 10^-6 in the overload below.
            return Equals(other, 6);
        }

        public bool Equals(LineRay2D other, int decimalTolerance)
        {
            // For example, 3 decimals gives 10^-3 = 0.001.
            double tolerance = Math.Pow(10, -decimalTolerance);
            return Equals(other, tolerance);
        }

        /// <summary>
        /// The start point is compared before the direction, and both must match within the
        /// tolerance. Because directions are unit vectors, rays that point the same way but were
        /// given different direction lengths still compare equal.
        /// </summary>
        public bool Equals(LineRay2D other, double tolerance)
        {
            if (other == null)
            {
                return false;
            }
            if (!Point.Equals(other.Point, tolerance))
            {
                return false;
            }
            return Direction.Equals(other.Direction, tolerance);
        }

        public Point2D GetDirection()
        {
            return Direction;
        }

        /// <summary>
        /// Each axis is handled on its own. If the direction component lies beyond ±10^-12, the far
        /// corner on that axis goes to double.MinValue or double.MaxValue; otherwise it stays at
        /// the start coordinate. For example, start (1,2) with direction (1,0) gives a box from
        /// (1,2) to (MaxValue,2).
        /// </summary>
        public BoundingBox2D GetBoundingBox2D()
        {
            double x = Point.X;
            double y = Point.Y;
            if (Direction.X < -Math.Pow(10, -12))
            {
                x = double.MinValue;
            }
            if (Math.Pow(10, -12) < Direction.X)
            {
                x = double.MaxValue;
            }
            if (Direction.Y < -Math.Pow(10, -12))
            {
                y = double.MinValue;
            }
            if (Math.Pow(10, -12) < Direction.Y)
            {
                y = double.MaxValue;
            }
            Point2D furthestCoordinate = new Point2D(x, y);
            return new BoundingBox2D(Point, furthestCoordinate);
        }

        /// <summary>
        /// Passes the offset to the start point's Add and leaves the direction as it is. It returns
        /// this instance so calls can be chained.
        /// </summary>
        public LineRay2D Add(Point2D pointToAdd)
        {
            Point.Add(pointToAdd);
            return this;
        }

        public LineRay2D Subtract(Point2D pointToSubtract)
        {
            Point.Subtract(pointToSubtract);
            return this;
        }

        public LineRay2D Round(int decimals)
        {
            Point.Round(decimals);
            return this;
        }

        public Line2D GetLine()
        {
            // The builder result is deep-copied, so the line does not share objects with this ray.
            return Line2D.NewLine().StartPoint(Point).Direction(Direction).DeepCopy();
        }

        public LineSegment2D GetLineSegment2D()
        {
            // The direction is copied before Scale so the ray's own vector is not changed. Because
            // it is a unit vector, the far end lies 10^100 units from the start, which stands in
            // for the infinite side.
            Point2D furthestCoordinate = Direction.DeepCopy().Scale(Math.Pow(10, 100)).Add(Point);
            return LineSegment2D.NewLineSegment().Point1(Point).Point2(furthestCoordinate);
        }

        public LineRay3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            Point3D newPoint = Point.TransformLocalToGlobal(quaternion, placement);
            // The direction is transformed with a newly constructed Point3D as placement rather
            // than the given one, so the given placement offset is not added to it.
            Point3D newDirection = Direction.TransformLocalToGlobal(quaternion, new Point3D());
            return LineRay3D.NewLineRay().StartPoint(newPoint).Direction(newDirection);
        }

        public bool IsAllOnLineRay(LineSegment2D lineSegment2DSegment, double tolerance)
        {
            // A ray is convex, so if both endpoints lie on it within the tolerance, the whole
            // segment between them does as well.
            return this.IsOn(lineSegment2DSegment.Point1).Tolerance(tolerance) &&
                   this.IsOn(lineSegment2DSegment.Point2).Tolerance(tolerance);
        }

        /// <summary>
        /// Only the start point is passed the factor; the unit direction is left unchanged.
        /// </summary>
        public LineRay2D Scale(double scaleValue)
        {
            Point.Scale(scaleValue);
            return this;
        }

        /// <summary>
        /// Projects onto the infinite line first. A negative lambda means the foot of the
        /// projection lies behind the start, so the start point is the nearest point of the ray.
        /// Example: start (0,0), direction (1,0), query (-3,4) gives foot (-3,0) and lambda -3, so
        /// the distance is to (0,0), which is 5.
        /// </summary>
        public double DistanceToPoint(Point2D point)
        {
            Line2D line = GetLine();
            Point2D nearestPoint = line.NearestPointOnLine(point);
            if (line.GetLambdaToNearestPoint(nearestPoint) < 0)
            {
                return new Point2D(Point, point).GetLength();
            }
            return new Point2D(nearestPoint, point).GetLength();
        }

        public IToleranceBuilder<Point2D> GetIntersection(Line2D line)
        {
            return new Line2DLineRayIntersection(line, this).InitializeToleranceBuilder();
        }

        public ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment)
        {
            return new LineSegment2DLineRayIntersection(this, lineSegment);
        }

        public IToleranceBuilder<Point2D> GetIntersection(LineRay2D lineRay2D)
        {
            return new LineRaysIntersection(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
        {
            return new ArcLineRayIntersection(arc, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle)
        {
            return new CircleLineRayIntersection(circle, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Line2D line)
        {
            return new Line2DLineRayIsIntersecting(line, this).InitializeToleranceBuilder();
        }

        public ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment)
        {
            return new LineSegment2DLineRayIsIntersecting(this, lineSegment);
        }

        public IToleranceBuilder<bool> IsIntersecting(LineRay2D lineRay2D)
        {
            return new LineRaysIsIntersecting(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
        {
            return new ArcLineRayIsIntersecting(arc, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
        {
            return new CircleLineRayIsIntersecting(circle, this).InitializeToleranceBuilder();
        }

        public ILineRayGeometry CreateGeometry()
        {
            return new LineRayGeometry();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay2D lineRay2D)
        {
            return new LineRaysIntersections(this, lineRay2D).InitializeToleranceBuilder();
        }

        /// <summary>
        /// Returns the two corners of the bounding box. On an axis where the ray runs, one of those
        /// corners sits at a double extreme.
        /// </summary>
        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            BoundingBox2D box2D = GetBoundingBox2D();
            return new List<Point2D>{box2D.MinimumPoint,
                box2D.MaximumPoint};
        }

        public IToleranceBuilder<bool> IsParallel(Point2D direction)
        {
            return new IsParallelToleranceCalculator(GetDirection(), direction).InitializeToleranceBuilder();
        }

        /// <summary>
        /// Wraps the single-intersection calculator in a counter, with the arguments given in the
        /// order (other ray, this ray).
        /// </summary>
        public IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D)
        {
            return new CalculateToleranceCounter<Point2D>(new LineRaysIntersection(lineRay2D, this))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnLineRay(this, point).InitializeToleranceBuilder();
        }

        /// <summary>
        /// This overload and the IsIntersectingDefault overloads below evaluate the matching
        /// IsIntersecting builder at its default tolerance.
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

        public bool IsIntersectingDefault(Arc2D arc)
        {
            return IsIntersecting(arc).ToleranceDefault();
        }

        public bool IsIntersectingDefault(Circle2D circle)
        {
            return IsIntersecting(circle).ToleranceDefault();
        }

        /// <summary>
        /// A ray has only one end, so the list holds only the start point.
        /// </summary>
        public List<Point2D> GetEndPoints()
        {
            return new List<Point2D>{Point};
        }

        public LineRay2D DeepCopy()
        {
            return new LineRay2D(Point.DeepCopy(), Direction.DeepCopy());
        }

        public LineRay2D ShallowCopy()
        {
            // The copy shares the same Point and Direction objects, so any in-place change through
            // one is seen by the other.
            return (LineRay2D)MemberwiseClone();
        }

        public Point2D GetClosestPointToStart(IEnumerable<Point2D> points)
        {
            // OrderBy is stable, so among points at equal distance the first in input order wins.
            // An empty sequence gives null.
            return points.OrderBy(x => new Point2D(x, Point).GetLength()).FirstOrDefault();
        }

        public Point2D GetFurthestPointToStart(IEnumerable<Point2D> points)
        {
            // OrderByDescending is also stable, so ties keep input order. An empty sequence gives
            // null.
            return points.OrderByDescending(x => new Point2D(x, Point).GetLength()).FirstOrDefault();
        }

        public static IPointBuilder NewLineRay()
        {
            return new LineRayBuilder();
        }
    }
}
