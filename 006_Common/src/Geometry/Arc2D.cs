/*
 * Models a circular arc by its center, radius and start and end angles in radians, and answers
 * geometric queries about it. Intersection, intersecting and on-arc queries each wrap a separate
 * calculation object in a tolerance builder, so the caller chooses the tolerance afterwards, while
 * the Default variants use 1e-6 straight away. Points on the arc are Center plus the unit vector
 * at an angle scaled by Radius. Direction comes from the angles alone: a start angle above the end
 * angle means clockwise, and SplitArc uses this when ordering cut angles. Add and Subtract change
 * the Center object in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry.Builder;
using Common.Geometry.Builder.Arc;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Geometry.EqualityComparer;
using Common.Geometry.Intersection;
using Common.Geometry.IsOn;
using Common.Geometry.LineRayCalculations;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;
using Common.Math.Comparer;

namespace Common.Geometry
{
    using Math = System.Math;

    public sealed class Arc2D : IGeometry2D<Arc2D>, ICloneable<Arc2D>, IBox2DExtension, IIntersections2D<IList<Point2D>>,
        ILineRayIntersectionCount,
        IEndPoints<Point2D>,
        IAddSubtractPoint<Arc2D, Point2D>
    {
        /// <summary>
        /// Get-only, but the Point2D itself is changed by Add and Subtract, and ShallowCopy and
        /// SplitArc hand this same object to other arcs.
        /// </summary>
        public Point2D Center { get; }
        public double Radius { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }

        /// <summary>
        /// Internal, so outside code builds arcs through NewArc; no checks are made here on radius
        /// sign or angle order.
        /// </summary>
        internal Arc2D(Point2D center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        /// <summary>
        /// Each GetIntersection overload pairs this arc with the other shape in its own calculation
        /// class; the returned builder yields the point list once Tolerance or ToleranceDefault is
        /// called on it.
        /// </summary>
        public IToleranceBuilder<IList<Point2D>> GetIntersection(Line2D line)
        {
            return new ArcLine2DIntersection(this, line).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineSegment2D lineSegment)
        {
            return new ArcLineSegment2DIntersection(this, lineSegment).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineRay2D lineRay2D)
        {
            return new ArcLineRayIntersection(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
        {
            return new ArcArcIntersection(this,arc).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle)
        {
            return new ArcCircleIntersection(this,circle).InitializeToleranceBuilder();
        }


        public IToleranceBuilder<bool> IsIntersecting(Line2D line)
        {
            return new ArcLine2DIsIntersecting(this, line).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(LineSegment2D lineSegment)
        {
            return new ArcLineSegment2DIsIntersecting(this, lineSegment).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(LineRay2D lineRay2D)
        {
            return new ArcLineRayIsIntersecting(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
        {
            return new ArcArcIsIntersecting(this, arc).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
        {
            return new ArcCircleIsIntersecting(this, circle).InitializeToleranceBuilder();
        }

        /// <summary>
        /// Shorthand for IsIntersecting with the default tolerance of 1e-6.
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

        public List<Point2D> GetEndPoints()
        {
            return new List<Point2D>() { GetStartPoint2D(), GetEndPoint2D() };
        }

        public ILineRayGeometry CreateGeometry()
        {
            return new LineRayGeometry();
        }

        /// <summary>
        /// Builds the same calculation as GetIntersection(LineRay2D).
        /// </summary>
        public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay2D lineRay2D)
        {
            return new ArcLineRayIntersection(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            // The line runs through Center at right angles to the given direction, and its hits on
            // the arc are collected below.
            var perpendicularDirection = direction.DeepCopy().GetPerpendicularClockwise();
            var line = Line2D.NewLine().StartPoint(Center).Direction(perpendicularDirection);
            // Hits are taken at 6 decimals, and the set also compares points at 6 decimals, so an
            // end point that coincides with a hit appears only once.
            var intersections = GetIntersection(line).Tolerance(6);
            var points = new HashSet<Point2D>(new Point2DComparer(6));
            foreach (var intersection in intersections)
                points.Add(intersection);
            // Both end points are always included, whether or not the line meets the arc.
            points.Add(GetPointAtAngle(StartAngle));
            points.Add(GetPointAtAngle(EndAngle));
            return points;
        }

        public IToleranceBuilder<bool> IsParallel(Point2D direction)
        {
            return new IsParallelToleranceCalculator(null,direction).InitializeToleranceBuilder();
        }

        /// <summary>
        /// Counts the points in the list that ArcLineRayIntersection yields for the chosen
        /// tolerance.
        /// </summary>
        public IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D)
        {
            return new CalculateListToleranceCounter<Point2D>(new ArcLineRayIntersection(this, lineRay2D))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnArc(this, point).InitializeToleranceBuilder();
        }

        /// <summary>
        /// The circle gets a copy of Center, so moving the circle does not move this arc.
        /// </summary>
        public Circle2D ToCircle()
        {
            return GeometryBuilder.Circle().Center(Center.DeepCopy()).Radius(Radius);
        }

        public Point2D GetStartPoint2D()
        {
            return Center.DeepCopy()
                .Add(new Point2D(Math.Cos(StartAngle), Math.Sin(StartAngle)).Scale(Radius));
        }

        public Point2D GetEndPoint2D()
        {
            return Center.DeepCopy()
                .Add(new Point2D(Math.Cos(EndAngle), Math.Sin(EndAngle)).Scale(Radius));
        }

        /// <summary>
        /// Returns the point at the mean angle, not the Center property: an arc from 0 to π gives
        /// the point at π/2, which is Center plus (0, Radius).
        /// </summary>
        public Point2D GetCenter()
        {
            return GetPointAtAngle((StartAngle + EndAngle) / 2);
        }

        public bool Equals(Arc2D other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// Decimal places become an absolute tolerance, so 6 gives 1e-6; Equals(Arc2D) uses 6.
        /// </summary>
        public bool Equals(Arc2D other, int decimalTolerance)
        {
            return Equals(other, Math.Pow(10,-decimalTolerance));
        }

        public bool Equals(Arc2D other, double tolerance)
        {
            if (other == null)
                return false;
            if (!Center.Equals(other.Center, tolerance))
                return false;
            if (Math.Abs(this.Radius - other.Radius) > tolerance)
                return false;
            // Angles are compared as raw numbers, so arcs whose angles differ by a full turn, such
            // as 0 and 2π, are not equal.
            if (Math.Abs(this.EndAngle - other.EndAngle) > tolerance)
                return false;
            if (Math.Abs(this.StartAngle - other.StartAngle) > tolerance)
                return false;
            return true;
        }

        /// <summary>
        /// Moves the arc by changing Center in place and returns this same arc; any arc sharing
        /// that Center moves too.
        /// </summary>
        public Arc2D Add(Point2D toAdd)
        {
            Center.Add(toAdd);
            return this;
        }

        public Arc2D Subtract(Point2D pointToSubtract)
        {
            Center.Subtract(pointToSubtract);
            return this;
        }

        public Arc2D DeepCopy()
        {
            return NewArc()
                .Center(Center.DeepCopy())
                .Radius(Radius)
                .StartAngle(StartAngle)
                .EndAngle(EndAngle);
        }

        /// <summary>
        /// MemberwiseClone copies the Center reference, so the copy and the original share one
        /// Center and moving either moves both.
        /// </summary>
        public Arc2D ShallowCopy()
        {
            return (Arc2D)MemberwiseClone();
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            return new BoundingBox.Arc2DBox(this).GetBoundingBox2D();
        }

        public static ICenterBuilder<IRadiusBuilder<IArcRotationBuilder>> NewArc()
        {
            return new ArcBuilder();
        }

        /// <summary>
        /// Angles are measured from the positive x axis, so angle 0 gives Center plus (Radius, 0).
        /// </summary>
        public Point2D GetPointAtAngle(double angle)
        {
            var vec = new Point2D(Math.Cos(angle),Math.Sin(angle)).Scale(Radius);
            return Center.DeepCopy().Add(vec);
        }

        /// <summary>
        /// Takes the angle of the unit vector from Center to the point, so the point's distance
        /// from Center has no effect.
        /// </summary>
        public double GetAngleAtPoint(Point2D point)
        { 
            return point.DeepCopy().Subtract(Center).ConvertToUnitVector().GetAngle();
        }

        public IEnumerable<Arc2D> SplitArc(List<double> angles)
        {
            // With no cut angles, the whole arc comes back as a single deep copy.
            if (!angles.Any())
                return new List<Arc2D>() { DeepCopy() };
            // The caller's list is changed: start and end are appended and every entry is
            // normalized below. The end angle must stay last because it is looked up afterwards.
            angles.Add(StartAngle);
            angles.Add(EndAngle);
            for (int i = 0; i < angles.Count; i++)
            {
                // Negative angles are lifted by full turns, so -π/2 becomes 3π/2.
                while (angles[i] < 0)
                    angles[i] += 2 * Math.PI;
                // Values within 1e-6 of 2π stay at 2π so that a full-turn end angle is not folded
                // to 0; others wrap, so 5π becomes π.
                angles[i] = Math.Abs(angles[i] - 2 * Math.PI) < Math.Pow(10,-6) ? angles[i] : angles[i] % (2*Math.PI); 
            }

            // Clockwise arcs order cut angles from high to low, others from low to high;
            // duplicates within 6 decimals are dropped after ordering.
            var isClockwise = IsClockwise();
            var orderedDistinctAngles = isClockwise
                ? angles.OrderByDescending(x => x).ToHashSet(new DoubleComparer(6)).ToList()
                : angles.OrderBy(x => x).ToHashSet(new DoubleComparer(6)).ToList();
            // Finds the normalized end angle by exact equality; the shift count is the distance
            // from its index to the last index.
            var indexOfFirst = orderedDistinctAngles.FindIndex(x =>x.Equals(angles.Last()));
            orderedDistinctAngles.ShiftRight(orderedDistinctAngles.Count - 1-indexOfFirst);
            var splitArcs = new List<Arc2D>();
            for (int i = 0; i < orderedDistinctAngles.Count()-1; i++)
            {
                // Consecutive angles become sub-arcs that share this arc's Center object. For an
                // arc from 0 to π cut at π/2, the list is [π/2, 0, π], ordered as [0, π/2, π],
                // with the end at index 2 and a shift of 0, giving arcs 0→π/2 and π/2→π.
                splitArcs.Add(NewArc().Center(Center).Radius(Radius).IsClockwise(isClockwise).StartAngle(orderedDistinctAngles[i]).EndAngle(orderedDistinctAngles[i+1]));
            }
            return splitArcs;
        }

        public IEnumerable<LineSegment2D> SplitToLineSegments()
        {
            // The segment count scales with the sweep: a sweep of π/2 gives (π/2)/2π*36 =
            // 9 segments, and a full turn gives 36.
            var count = Math.Ceiling(Math.Abs(StartAngle - EndAngle) / (2*Math.PI) * 36);
            // Step keeps the sign of the sweep, so clockwise arcs walk downward. A zero sweep
            // gives a count of 0, and the loops then produce no segments.
            var step = (EndAngle - StartAngle) / count;

            var angles = new List<double>();
            // Runs count + 1 times so that the last angle lands on EndAngle.
            for (int i = 0; i <= count; i++)
            {
                angles.Add(StartAngle + step * i);
            }
            var lines = new List<LineSegment2D>();

            for (int i = 0; i < angles.Count-1; i++)
            {
                var p1 = GetPointAtAngle(angles[i]);
                var p2 = GetPointAtAngle(angles[i+1]);
                // Pairs of points that coincide at 6 decimals are skipped, for example when Radius
                // is 0.
                if (!p1.Equals(p2, 6))
                    lines.Add(LineSegment2D.NewLineSegment().Point1(GetPointAtAngle(angles[i])).Point2(GetPointAtAngle(angles[i+1])));
            }

            return lines;
        }

        /// <summary>
        /// Equal start and end angles count as counterclockwise.
        /// </summary>
        private bool IsClockwise()
        {
            return StartAngle > EndAngle;
        }
    }
}
