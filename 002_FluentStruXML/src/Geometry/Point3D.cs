// Placements, local axes and directions of the builders. Only the members the
// builders call; the operations change this point and return it, as the callers chain them.
using System;

namespace Fluent.StruXML.Geometry
{
    public class Point3D : Point2D
    {
        public Point3D()
        {
        }

        public Point3D(double x, double y, double z) : base(x, y)
        {
            Z = z;
        }

        public Point3D(Point3D objectToClone) : base(objectToClone.X, objectToClone.Y)
        {
            Z = objectToClone.Z;
        }

        public double Z { get; set; }

        public Point3D Add(Point3D pointToAdd)
        {
            X += pointToAdd.X;
            Y += pointToAdd.Y;
            Z += pointToAdd.Z;
            return this;
        }

        /// <summary>
        /// Hides Point2D.Scale rather than overriding it, so a Point3D held through a Point2D
        /// reference scales only X and Y and leaves Z.
        /// </summary>
        public new Point3D Scale(double scalingFactor)
        {
            X *= scalingFactor;
            Y *= scalingFactor;
            Z *= scalingFactor;
            return this;
        }

        public new double GetLength()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        public new Point3D ConvertToUnitVector()
        {
            var length = GetLength();
            // Vectors shorter than 10^-6 come back unchanged, so a zero vector is never divided by
            // zero.
            if (Math.Abs(length) < Math.Pow(10, -6)) return this;
            X /= length;
            Y /= length;
            Z /= length;
            return this;
        }

        public Point3D CrossProduct(Point3D other)
        {
            // Computes all three components into locals before assigning, because each one reads
            // the old X, Y and Z; for example, (1,0,0) × (0,1,0) gives (0,0,1).
            var x = Y * other.Z - Z * other.Y;
            var y = Z * other.X - X * other.Z;
            var z = X * other.Y - Y * other.X;
            X = x;
            Y = y;
            Z = z;
            return this;
        }

        /// <summary>
        /// Rotates this point by the quaternion.
        /// </summary>
        public Point3D TransformPoint(Quaternion quaternion)
        {
            // RotatedPoint3D builds its result from a copy of this point, so the components are
            // written back to rotate this instance in place.
            var newPoint = quaternion.RotatedPoint3D(this);
            X = newPoint.X;
            Y = newPoint.Y;
            Z = newPoint.Z;
            return this;
        }
    }
}
