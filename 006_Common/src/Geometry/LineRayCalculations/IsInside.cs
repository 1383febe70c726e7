/*
 * Decides whether a ray's start point is inside a closed contour by the even-odd rule. A point on
 * any part counts as inside; otherwise an odd number of unique crossings along the ray means
 * inside.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class IsInside : ICalculate<bool>
    {
        private readonly LineRay2D lineRay2D;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;

        public IsInside(LineRay2D lineRay2D, IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.lineRay2D = lineRay2D;
            this.intersectionCount = intersectionCount;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() =>
            new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            if (intersectionCount.Any(lineRayIntersectionCount => lineRayIntersectionCount
                .IsOn(
                    lineRay2D.Point).Tolerance(tolerance)))
            {
                return true;
            }

            var vertices = intersectionCount.SelectMany(x => x.GetEndPoints()).ToList();

            int maxIterations = 7 * 9;
            int counter = 0;
            // A ray through a part's endpoint can meet adjoining parts at one merged point, so the
            // direction is rotated by 0.1 per step until no endpoint lies on the ray. This check
            // uses the default tolerance, not the caller's.
            while (vertices.Any(x => lineRay2D.IsOn(x).ToleranceDefault()))
            {
                // After 63 rotations that fail to clear every endpoint, the point is reported
                // inside.
                if (counter++ >= maxIterations)
                {
                    return true;
                }

                lineRay2D.Direction.Rotate(0.1);
            }

            return intersectionCount.CommonGeometry2D().UniqueIntersectionCount(lineRay2D).Tolerance(tolerance) % 2 != 0;
        }
    }
}
