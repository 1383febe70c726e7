/*
 * Intersects a circle with a ray by cutting the circle with the ray's supporting line, then
 * keeping only the points that the ray's IsOn check accepts at the same tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineRayIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle;
        private readonly LineRay2D lineRay2D;

        internal CircleLineRayIntersection(Circle2D circle, LineRay2D lineRay2D)
        {
            this.circle = circle;
            this.lineRay2D = lineRay2D;
        }


        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // The line can give up to two points, and the ray filter leaves zero, one or two of
            // them.
            return lineRay2D.GetLine().GetIntersection(circle).Tolerance(tolerance)
                .Where(lineIntersection => lineRay2D.IsOn(lineIntersection).Tolerance(tolerance)).ToList();
        }
    }
}
