/*
 * Decides, within a tolerance, whether two 2D lines describe the same infinite line. The
 * directions must be parallel, and a point of the other line must lie on this line. Both lines are
 * fixed at construction, while the tolerance arrives only when Calculate runs.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;

namespace Common.Geometry.Line
{
    internal sealed class EqualsLine2D : ICalculate<bool>
    {
        private readonly Line2D line;
        private readonly Line2D other;

        internal EqualsLine2D(Line2D line, Line2D other)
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
            // A null other line is never equal. The line itself is not checked, so it must be
            // non-null.
            if (other == null)
            {
                return false;
            }

            // Parallel directions alone are not enough, because two parallel lines at an offset
            // share a direction but no points. The point test below tells them apart.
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
