/*
 * Tests, within a tolerance, whether a 3D point lies on an infinite 3D line. It measures how far
 * the vector between the point and the line's base point leans away from the line direction.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Math.Comparer;

namespace Common.Geometry.Line
{
    internal sealed class IsPointOnLine3D : ICalculate<bool>
    {
        private readonly Line3D line;
        private readonly Point3D point;

        internal IsPointOnLine3D(Line3D line, Point3D point)
        {
            this.line = line;
            this.point = point;
        }
        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            // A null point is reported as not on the line.
            if (point == null)
            {
                return false;
            }

            // The cross product's length is |offset|·|direction|·sin(angle), which is zero on the
            // line. For example, point (0,2,0), base at the origin and direction (1,0,0) give
            // length 2. The value equals the distance only for a unit Direction, and the
            // comparison is strict.
            Point3D differenceCross = new Point3D(point, line.Point).CrossProduct(line.Direction);
            return differenceCross.GetLength() < tolerance;
        }
    }
}
