/*
 * Finds which contour part a ray hits first. Each part's intersections with the ray are turned
 * into a parameter along the ray's supporting line, and the part owning the smallest parameter
 * wins; -1 means no part produced an intersection.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class FirstGeometryPartsIndexIntersecting : ICalculate<int>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;
        private readonly Line2D lineRayLine;

        public FirstGeometryPartsIndexIntersecting(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            lineRayLine = lineRay2D.GetLine();
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<int> InitializeToleranceBuilder() =>
            new ToleranceBuilder<int>(this);

        public int Calculate(double tolerance)
        {
            int output = -1;
            // Smallest parameter seen so far; starting at MaxValue lets the first intersection
            // always be taken.
            double x = double.MaxValue;
            for (int indexGeometryParts = 0; indexGeometryParts < intersectionCount.Count; indexGeometryParts++)
            {
                foreach (var intersection in intersectionCount[indexGeometryParts].GetIntersections(lineRay2D).Tolerance(tolerance))
                {
                    double y = lineRayLine.GetLambdaToNearestPoint(intersection);
                    // Only strictly greater values are skipped, so on a tie the later part's index
                    // replaces the earlier one.
                    if (x < y)
                    {
                        continue;
                    }

                    output = indexGeometryParts;
                    x = y;
                }
            }

            return output;
        }
    }
}
