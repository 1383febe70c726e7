/*
 * Tests whether a point lies on a ray: it must be on the ray's supporting line, and its
 * nearest-point parameter on that line must not fall behind the start beyond the tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    internal sealed class IsPointOnLineRay : ICalculate<bool>
    {
        private readonly LineRay2D lineRay2D;
        private readonly Point2D point;
        
        internal IsPointOnLineRay(LineRay2D lineRay2D, Point2D point)
        {
            this.lineRay2D = lineRay2D;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() => new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            if (point == null)
            {
                return false;
            }

            var line = lineRay2D.GetLine();
            if (!line.IsOn(point).Tolerance(tolerance))
            {
                return false;
            }

            double lambda = line.GetLambdaToNearestPoint(point); 

            // Parameters slightly below zero, down to -tolerance, still pass, so a point at the
            // ray's start counts as on it.
            return -tolerance < lambda;
        }
    }
}
