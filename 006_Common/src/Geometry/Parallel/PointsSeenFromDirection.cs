/*
 * Gathers candidate points from several 2D geometries and keeps those whose ray along a reversed
 * direction is not blocked by the shared geometry. The kept points are sorted across that
 * direction. Candidates closer than the tolerance are merged before the ray test. The reversed
 * direction set at construction is used for the candidate query, the rays and the sort axis.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;
using Common.Geometry.EqualityComparer;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry.LineRayCalculations;

namespace Common.Geometry.Parallel
{
    internal sealed class PointsSeenFromDirection : ICalculate<IList<Point2D>>
    {
        private readonly Point2D direction;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        private readonly ILineRayGeometry geometry;

        public PointsSeenFromDirection(Point2D direction, IList<ILineRayIntersectionCount> intersectionCount)
        {
            // The direction is stored negated, and every later step uses this reversed vector.
            this.direction = direction.DeepCopy().Scale(-1);
            this.intersectionCount = intersectionCount;
            // The geometry tested for blocking comes from CommonGeometry2D over all inputs.
            this.geometry = intersectionCount.CommonGeometry2D();
        }
        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // The comparer takes the tolerance, so a point reported by several geometries is
            // tested and returned once.
            HashSet<Point2D> intersectionPoints = new HashSet<Point2D>(new Point2DComparer(tolerance));
            foreach (ILineRayIntersectionCount intersection in intersectionCount)
            {
                foreach (Point2D point in intersection.GetPointsSeenFromDirection(direction))
                {
                    intersectionPoints.Add(point);
                }
            }

            Point2D directionPerpendicular = direction.DeepCopy().GetPerpendicularCounterClockwise();

            List<Point2D> result = new List<Point2D>();
            foreach (Point2D intersection in intersectionPoints)
            {
                LineRay2D ray = new LineRay2D(intersection, direction);
                // A point whose ray meets the geometry beyond its own start is dropped. The start
                // is excluded, so the point itself does not count as a hit.
                if (geometry.IsIntersectingNotIncludingStartPoint(ray).Tolerance(tolerance))
                {
                    continue;
                }
                result.Add(intersection);
            }

            // Sorting by the dot product with the counter-clockwise perpendicular orders the
            // points across the reversed direction, by their position along that perpendicular
            // axis.
            return result
                .OrderBy(x => x.DotProduct(directionPerpendicular))
                .ToList();
        }
    }
}
