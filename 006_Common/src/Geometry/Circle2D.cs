/*
 * Describes a circle by its center and radius, with intersection and on-circle queries in 2D. Most
 * queries only wrap a calculator object in a tolerance builder, so nothing is computed until the
 * caller picks a tolerance; the *Default methods pick the default one. Other methods move the
 * circle, map between angles and points on the rim, and split the circle into arcs or 36 chords.
 */
namespace Common.Geometry
{
    using global::Common.FileManagement;
    using global::Common.Geometry.Builder.Circle;
    using global::Common.Geometry.Builder.Common;
    using global::Common.Geometry.Builder.Line;
    using global::Common.Geometry.Common;
    using global::Common.Geometry.Intersection;
    using global::Common.Geometry.IsOn;
    using global::Common.Geometry.LineRayCalculations;
    using global::Common.Implementations;
    using global::Common.Interfaces;
    using global::Common.Interfaces.Geometry;
    using global::Common.Math.Comparer;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class Circle2D :
        IIntersections2D<IList<Point2D>>,
        ILineRayIntersectionCount,
        IBox2DExtension,
        IEndPoints<Point2D>,
        IGeometry2D<Circle2D>,
        ICloneable<Circle2D>
    {
        public Point2D Center { get; }

        public double Radius { get; }

        /// <summary>
        /// Internal constructor; other code creates circles through NewCircle and the builder it
        /// returns.
        /// </summary>
        internal Circle2D(Point2D center, double radius)
        {
            this.Center = center;
            this.Radius = radius;
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Line2D line)
        {
            return new CircleLine2DIntersection(this, line).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineSegment2D lineSegment)
        {
            return new CircleLineSegment2DIntersection(this, lineSegment).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(LineRay2D lineRay2D)
        {
            return new CircleLineRayIntersection(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc)
        {
            return new ArcCircleIntersection(arc, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle)
        {
            return new CircleCircleIntersection(this, circle).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Line2D line)
        {
            return new CircleLine2DIsIntersecting(this, line).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(LineSegment2D lineSegment)
        {
            return new CircleLineSegment2DIsIntersecting(this, lineSegment).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(LineRay2D lineRay2D)
        {
            return new CircleLineRayIsIntersecting(this, lineRay2D).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Arc2D arc)
        {
            return new ArcCircleIsIntersecting(arc, this).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsIntersecting(Circle2D circle)
        {
            return new CircleCircleIsIntersecting(this, circle).InitializeToleranceBuilder();
        }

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
        /// A circle has no end points, so the list is always empty.
        /// </summary>
        public List<Point2D> GetEndPoints()
        {
            return new List<Point2D>();
        }

        public ILineRayGeometry CreateGeometry()
        {
            return new LineRayGeometry();
        }

        public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay2D lineRay2D)
        {
            return new CircleLineRayIntersection(this, lineRay2D).InitializeToleranceBuilder();
        }

        /// <summary>
        /// Draws a line through the center at right angles to the viewing direction and intersects
        /// it with the circle at tolerance 10^-6. This gives the two rim points at the edges of the
        /// circle's outline as seen along that direction.
        /// </summary>
        public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
        {
            var perp = direction.DeepCopy().GetPerpendicularClockwise();

            var line = Line2D.NewLine()
                .StartPoint(this.Center)
                .Direction(perp);

            return GetIntersection(line).Tolerance(6);
        }

        public IToleranceBuilder<bool> IsParallel(Point2D direction)
        {
            return new IsParallelToleranceCalculator(null, direction).InitializeToleranceBuilder();
        }

        /// <summary>
        /// Counts the points that the circle and ray calculator returns, at whatever tolerance the
        /// caller chooses.
        /// </summary>
        public IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D)
        {
            return new CalculateListToleranceCounter<Point2D>(new CircleLineRayIntersection(this, lineRay2D)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOn(Point2D point)
        {
            return new IsPointOnCircle(this, point).InitializeToleranceBuilder();
        }

        /// <summary>
        /// The box spans the center minus and plus the radius on both axes. For example, center
        /// (1,1) with radius 2 gives (-1,-1) to (3,3).
        /// </summary>
        public BoundingBox2D GetBoundingBox2D()
        {
            var point1 = this.Center.DeepCopy().Subtract(this.Radius, this.Radius);
            var point2 = this.Center.DeepCopy().Add(this.Radius, this.Radius);

            return new BoundingBox2D(point1, point2);
        }

        public bool Equals(Circle2D other)
        {
            return this.Equals(other, 6);
        }

        public bool Equals(Circle2D other, int decimalTolerance)
        {
            return this.Equals(other, Math.Pow(10.0, -decimalTolerance));
        }

        /// <summary>
        /// The centers are compared with Point2D's own Equals, without this tolerance. Only the
        /// radii are compared with the tolerance.
        /// </summary>
        public bool Equals(Circle2D other, double tolerance)
        {
            if (other == null)
            {
                return false;
            }

            if (!this.Center.Equals(other.Center))
            {
                return false;
            }

            if (Math.Abs(this.Radius - other.Radius) > tolerance)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves the circle by changing its Center object; the return value of Point2D.Add is not
        /// used.
        /// </summary>
        public Circle2D Add(Point2D pointToAdd)
        {
            this.Center.Add(pointToAdd);
            return this;
        }

        /// <inheritdoc />
        public Circle2D Subtract(Point2D pointToSubtract)
        {
            this.Center.Subtract(pointToSubtract);
            return this;
        }

        public Circle2D DeepCopy()
        {
            return Circle2D.NewCircle().Center(this.Center.DeepCopy()).Radius(this.Radius);
        }

        public Circle2D ShallowCopy()
        {
            return (Circle2D)this.MemberwiseClone();
        }

        public static ICenterBuilder<IRadiusBuilder<Circle2D>> NewCircle()
        {
            return new CircleBuilder();
        }

        /// <summary>
        /// Takes the angle in radians. It scales the unit vector (cos, sin) by the radius and adds
        /// it to a copy of the center. For example, center (1,0), radius 2 and angle π/2 give
        /// (1,2).
        /// </summary>
        public Point2D GetPointAtAngle(double angle)
        {
            var circlePoint = new Point2D(Math.Cos(angle), Math.Sin(angle)).Scale(Radius);
            return this.Center.DeepCopy().Add(circlePoint);
        }

        public double GetAngleAtPoint(Point2D point)
        {
            // Takes the direction from the center to the point, normalised, and returns its angle;
            // the distance from the center plays no part.
            return point.DeepCopy().Subtract(Center).ConvertToUnitVector().GetAngle();
        }

        /// <summary>
        /// With no angles, returns one arc running from 0 to 2π. Otherwise every angle is first
        /// moved into [0, 2π), and the caller's list is changed in place.
        /// </summary>
        public IEnumerable<Arc2D> SplitCircle(List<double> angles)
        {
            if (!angles.Any())
            {
                return new List<Arc2D>()
                {
                    Arc2D.NewArc()
                        .Center(Center)
                        .Radius(Radius)
                        .StartAngle(0)
                        .EndAngle(2 * Math.PI)
                };
            }

            //handle negative angles

            for (int i = 0; i < angles.Count; i++)
            {
                // Adds full turns until the angle is not negative; for example, -π/2 becomes 3π/2.
                // The modulo then maps 2π to 0.
                while (angles[i] < 0)
                {
                    angles[i] += 2 * Math.PI;
                }

                angles[i] = angles[i] % (2 * Math.PI);
            }

            // Sorts the angles in descending order and drops values that are equal to 6 decimals,
            // so 0 and a value a hair below it merge.
            var angleList = angles.OrderByDescending(x => x).ToHashSet(new DoubleComparer(6)).ToList();

            var arcs = new List<Arc2D>();

            // Each neighbouring pair gives a clockwise arc from the larger angle to the next
            // smaller one. For example, π, π/2 and 0 give the arcs π→π/2 and π/2→0.
            for (var i = 0; i < angleList.Count() - 1; i++)
            {
                arcs.Add(Arc2D.NewArc()
                    .Center(Center)
                    .Radius(Radius)
                    .Clockwise()
                    .StartAngle(angleList[i])
                    .EndAngle(angleList[i + 1]));
            }

            // The closing clockwise arc runs from the smallest angle back to the largest, across
            // angle 0; in the example above it runs from 0 to π through 3π/2. With one angle, this
            // single arc starts and ends at that angle.
            arcs.Add(Arc2D.NewArc()
                .Center(Center)
                .Radius(Radius)
                .Clockwise()
                .StartAngle(angleList.Last())
                .EndAngle(angleList.First()));

            return arcs;
        }


        /// <summary>
        /// Approximates the circle by 36 chords of π/18 radians (10 degrees) each, starting at
        /// angle 0 and going counter-clockwise. The last end angle is a running sum, so it can
        /// differ slightly from exactly 2π.
        /// </summary>
        public IEnumerable<LineSegment2D> SplitToLineSegments()
        {
            var numberOfSegments = 36;
            var sizeOfAngle = 2 * Math.PI / numberOfSegments;

            var lines = new List<LineSegment2D>();

            var currentAngle = 0.0;

            for (int i = 0; i < numberOfSegments; i++)
            {
                lines.Add(LineSegment2D.NewLineSegment()
                    .Point1(GetPointAtAngle(currentAngle))
                    .Point2(GetPointAtAngle(currentAngle + sizeOfAngle)));

                currentAngle += sizeOfAngle;
            }

            return lines;
        }
    }
}
