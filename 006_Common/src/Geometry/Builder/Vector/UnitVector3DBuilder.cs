/*
 * Checks a vector for null and for zero, logging a warning and throwing if either holds, and
 * otherwise returns it at unit length. The name given to the constructor is prefixed to the
 * messages, so "Up/Y" yields "Up/Y vector cannot be zero vector".
 */
using Common.InversionOfControl.Base;

namespace Common.Geometry.Builder.Vector
{
    public class UnitVector3DBuilder
    {
        private readonly string vectorName;

        public UnitVector3DBuilder(string vectorName)
        {
            this.vectorName = vectorName;
        }

        public Point3D Build(double x, double y, double z)
        {
            return Build(new Point3D(x, y, z));
        }

        public Point3D Build(Point3D vector)
        {
            if (vector == null)
            {
                var exceptionMessage = vectorName + " vector cannot be null";
                IoC.Logger.Warn(exceptionMessage);
                throw new System.Exception(exceptionMessage);
            }

            // A zero vector has no direction, so it cannot be scaled to unit length.
            if (vector.IsZero())
            {
                var exceptionMessage = vectorName + " vector cannot be zero vector";
                IoC.Logger.Warn(exceptionMessage);
                throw new System.Exception(exceptionMessage);
            }

            return vector.ConvertToUnitVector();
        }
    }
}
