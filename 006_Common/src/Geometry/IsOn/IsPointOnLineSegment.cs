/*
 * Tests whether a 1D coordinate lies within a 1D segment widened by the tolerance at both ends,
 * optionally preceded by an extra check supplied as a delegate.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    internal sealed class IsPointOnLineSegment : ICalculate<bool>
    {
        /// <summary>
        /// Null when built with the two-argument constructor, in which case Calculate skips the
        /// extra check.
        /// </summary>
        private readonly Func<IToleranceBuilder<bool>> onLine;
        private readonly LineSegment1D lineSegment1D;
        private readonly double point;
        
        internal IsPointOnLineSegment(LineSegment1D lineSegment1D, double point)
        {
            this.lineSegment1D = lineSegment1D;
            this.point = point;
        }

        internal IsPointOnLineSegment(Func<IToleranceBuilder<bool>> onLine, LineSegment1D lineSegment1D, double point)
        {
            this.onLine = onLine;
            this.lineSegment1D = lineSegment1D;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() => new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            if (onLine != null && !onLine().Tolerance(tolerance))
            {
                return false;
            }

            if (point + tolerance < lineSegment1D.Min())
            {
                return false;
            }

            // Example: segment from 2 to 5, tolerance 0.01: 5.005 passes because it is below 5.01,
            // while 1.985 fails because 1.995 is still below 2.
            return point < tolerance + lineSegment1D.Max();
        }
    }
}
