/*
 * Decides, within a tolerance, whether two 3D lines describe the same infinite line. The
 * directions must be parallel, and the base point of the other line must lie on this line. Both
 * lines are captured at construction, and the tolerance is supplied only when Calculate runs.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;

namespace Common.Geometry.Line
{
    internal sealed class EqualsLine3D : ICalculate<bool>
    {
        private readonly Line3D line;
        private readonly Line3D other;

        internal EqualsLine3D(Line3D line, Line3D other)
        {
            this.line = line;
            this.other = other;
        }
        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // A null other line is never equal. The line itself must be non-null.
            if (other == null)
            {
                return false;
            }

            // Parallel but offset lines fail only at the next check, which tests whether the other
            // line's point lies on this one.
            if (!line.Direction.IsParallel(other.Direction, tolerance))
            {
                return false;
            }

            if (!line.IsOn(other.Point).Tolerance(tolerance))
            {
                return false;
            }

            return true;
        }
    }
}
