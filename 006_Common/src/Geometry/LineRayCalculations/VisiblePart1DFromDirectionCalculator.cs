/*
 * Works out which contour part is seen along each stretch of a view direction, with stretches
 * measured on the axis perpendicular to it. Parts parallel to the direction are dropped, and the
 * rest yield the points seen from the direction. Each consecutive pair of those points bounds one
 * candidate stretch. Index casts a probe ray through each stretch to find the first part hit, then
 * Calculate turns every stretch that hit something into a result with its projected ends and that
 * part's index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class VisiblePart1DFromDirectionCalculator : ICalculate<IList<VisiblePart1DFromDirection>>
    {
        private readonly Point2D direction;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        private readonly ILineRayGeometry geometry;
        /// <summary>
        /// Positions of point pairs whose probe ray hit nothing; written by Index and read by
        /// Calculate to skip those pairs, so Index must run before the output loop.
        /// </summary>
        private readonly List<int> noIntersectionBetween = new List<int>();

        public VisiblePart1DFromDirectionCalculator(Point2D direction, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.direction = direction;
            this.intersectionCount = intersectionCount;
            this.geometry = intersectionCount
                .CommonGeometry2D();
        }

        public IToleranceBuilder<IList<VisiblePart1DFromDirection>> InitializeToleranceBuilder() =>
            new ToleranceBuilder<IList<VisiblePart1DFromDirection>>(this);

        public IList<VisiblePart1DFromDirection> Calculate(double tolerance)
        {
            var output = new List<VisiblePart1DFromDirection>();

            var visiblePoints = intersectionCount.Where(x => !x.IsParallel(direction).Tolerance(tolerance)).CommonGeometry2D()
                .GetPointsSeenFromDirection(direction)
                .Tolerance(tolerance).ToList();

            // Fewer than two points give no pair to bound a stretch, so the result is empty.
            if (visiblePoints.Count < 2)
            {
                return output;
            }

            var index = Index(visiblePoints, tolerance);

            // Dot products with this perpendicular give each point's coordinate across the view
            // direction.
            var perpendicular = direction.DeepCopy().GetPerpendicularClockwise();

            for (int i = 0; i < (visiblePoints.Count - 1); i++)
            {
                // The index list holds one entry per point pair, with -1 for skipped pairs, so
                // index[i] lines up with pair i.
                if (i >= index.Count)
                {
                    break;
                }

                if (noIntersectionBetween.Contains(i))
                {
                    continue;
                }

                var visibility = new VisiblePart1DFromDirection
                {
                    IndexLineRayIntersectionCountPart = index[i],
                    VisiblePart1D =
                    {
                        visiblePoints[i].DotProduct(perpendicular),
                        visiblePoints[i + 1].DotProduct(perpendicular),
                    }
                };
                output.Add(visibility);
            }

            return output;
        }

        private List<int> Index(IList<Point2D> visiblePoints, double tolerance)
        {
            var index = new List<int>();
            for (int i = 0; i < (visiblePoints.Count - 1); i++)
            {
                var leftPoint = visiblePoints[i];
                var rightPoint = visiblePoints[i + 1];
                var middle = new Point2D(leftPoint, rightPoint).Scale(0.5);
                
                // Midpoint of the pair moved back by one direction vector, so the probe starts
                // before the geometry. Example: left (0,0), right (2,0), direction (0,1) give
                // middle (1,0) and start (1,-1), with the probe heading toward +y.
                var lineRay2DPoint = leftPoint.DeepCopy().Add(middle).Add(direction.DeepCopy().Scale(-1.0));

                var lineRay2D = LineRay2D.NewLineRay()
                    .Point(lineRay2DPoint)
                    .Direction(direction);

                int indexGeometryIntersection = geometry
                    .GetFirstGeometryPartsIndexIntersecting(lineRay2D).Tolerance(tolerance);
                if (indexGeometryIntersection == -1)
                {
                    noIntersectionBetween.Add(i);
                    index.Add(-1);
                    continue;
                }

                index.Add(indexGeometryIntersection);
            }

            return index;
        }
    }
}
