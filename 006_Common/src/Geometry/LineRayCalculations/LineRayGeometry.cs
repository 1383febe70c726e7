/*
 * Collects contour parts of mixed kinds into one list and answers ray and visibility queries over
 * it. Each Add appends in call order and returns the same instance for chaining, and that order
 * fixes the part indices the first-hit and visibility queries report. Every query hands the live
 * list, not a copy, to a calculator and returns that calculator's tolerance builder. The work
 * therefore runs only once a tolerance is chosen and sees parts added before then.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;
using Common.Geometry.Parallel;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    /// <summary>
    /// Result of the visibility query: one visible stretch given as two coordinates along the axis
    /// perpendicular to the view direction, plus the index of the part seen there.
    /// </summary>
    public sealed class VisiblePart1DFromDirection
    {
        public List<double> VisiblePart1D { get; } = new List<double>();

        public int IndexLineRayIntersectionCountPart { get; internal set; }
    }

    internal sealed class LineRayGeometry : ILineRayGeometry
    {
        private readonly List<ILineRayIntersectionCount> contour = new List<ILineRayIntersectionCount>();

        public ILineRayGeometry Add(Arc2D lineSegment)
        {
            contour.Add(lineSegment);
            return this;
        }

        public ILineRayGeometry Add(Circle2D circle)
        {
            contour.Add(circle);
            return this;
        }

        public ILineRayGeometry Add(Line2D line2D)
        {
            contour.Add(line2D);
            return this;
        }

        public ILineRayGeometry Add(LineSegment2D lineSegment)
        {
            contour.Add(lineSegment);
            return this;
        }

        public ILineRayGeometry Add(LineRay2D lineRay2D)
        {
            contour.Add(lineRay2D);
            return this;
        }

        public ILineRayGeometry Add(ILineRayIntersectionCount lineRayIntersection)
        {
            contour.Add(lineRayIntersection);
            return this;
        }

        /// <summary>
        /// Appends the sequence in its own order; a null sequence makes List.AddRange throw.
        /// </summary>
        public ILineRayGeometry Add(IEnumerable<ILineRayIntersectionCount> lineRayIntersections)
        {
            contour.AddRange(lineRayIntersections);
            return this;
        }

        public IToleranceBuilder<bool> IsIntersectingNotIncludingStartPoint(LineRay2D lineRay2D) =>
            new IsIntersectingNotIncludingStartPoint(lineRay2D, contour).InitializeToleranceBuilder();

        public IToleranceBuilder<IEnumerable<Point2D>> GetPointsSeenFromDirection(Point2D directionLookingFrom) =>
            new PointsSeenFromDirection(directionLookingFrom, contour).InitializeToleranceBuilder();

        public IToleranceBuilder<IEnumerable<VisiblePart1DFromDirection>> Get1DVisibleParts(Point2D direction) =>
            new VisiblePart1DFromDirectionCalculator(direction, contour).InitializeToleranceBuilder();

        public IToleranceBuilder<int> GetFirstGeometryPartsIndexIntersecting(LineRay2D lineRay2D) => new FirstGeometryPartsIndexIntersecting(lineRay2D, contour).InitializeToleranceBuilder();

        public IToleranceBuilder<bool> IsInside(Point2D point)
        {
            // Each call makes a fresh ray from the point along +x, so direction rotations that
            // IsInside may apply never carry over into another query.
            var lineRay2D = new LineRay2D(point, new Point2D(1.0, 0));
            return new IsInside(lineRay2D, contour).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsInsideNotOn(Point2D point)
        {
            var lineRay2D = new LineRay2D(point, new Point2D(1.0, 0));

            return new IsInsideNotOn(lineRay2D, contour).InitializeToleranceBuilder();
        }

        /// <summary>
        /// Sums per-part counts, so a point where two parts meet is counted twice, unlike
        /// UniqueIntersectionCount.
        /// </summary>
        public IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D) =>
            new LineRayIntersectionCounter(lineRay2D, contour).InitializeToleranceBuilder();

        public IToleranceBuilder<int> UniqueIntersectionCount(LineRay2D lineRay2D) =>
            new LineRayUniqueIntersectionCounter(lineRay2D, contour).InitializeToleranceBuilder();
        
        public IToleranceBuilder<IEnumerable<Point2D>> GetIntersections(LineRay2D lineRay2D) =>
            new LineRayIntersections(lineRay2D, contour).InitializeToleranceBuilder();

        public IToleranceBuilder<IEnumerable<Point2D>> GetUniqueIntersections(LineRay2D lineRay2D) => 
            new LineRayUniqueIntersections(lineRay2D, contour).InitializeToleranceBuilder();
    }
}
