/*
 * Tests whether a point lies on an infinite 2D line within a tolerance; a null point yields false
 * before the distance is computed.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    internal sealed class IsPointOnLine2D : ICalculate<bool>
    {
        private readonly Line2D line2D;
        private readonly Point2D point;
        
        internal IsPointOnLine2D(Line2D line2D, Point2D point)
        {
            this.line2D = line2D;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() => new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            if (point == null)
            {
                return false;
            }

            double distance = line2D.DistanceToPoint(point); 
            // Abs keeps the test correct if DistanceToPoint returns a signed distance; the bound
            // is strict, so a tolerance of zero always gives false.
            return System.Math.Abs(distance) < tolerance;
        }
    }
}
