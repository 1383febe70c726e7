// The rotation of a shell's or load's local plane. Only the members the
// builders and Matrix3X3 call.
using System;

namespace Fluent.StruXML.Geometry
{
    public class Quaternion
    {
        /// <summary>
        /// The quaternion is normalised, so (2, 0, 0, 0) gives the identity rotation.
        /// </summary>
        public Quaternion(double w, double x, double y, double z)
        {
            var length = Math.Sqrt(w * w + x * x + y * y + z * z);
            W = w / length;
            X = x / length;
            Y = y / length;
            Z = z / length;
        }

        public double W { get; }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        /// <summary>
        /// The local z axis, the normal of the local plane.
        /// </summary>
        public Point3D GetForwardVector()
        {
            return new Point3D(2 * (X * Z + W * Y), 2 * (Y * Z - W * X), 1 - 2 * (X * X + Y * Y));
        }

        /// <summary>
        /// v' = v + 2w(q × v) + 2q × (q × v), with q the vector part.
        /// </summary>
        public Point3D RotatedPoint3D(Point3D point)
        {
            var vector = new Point3D(X, Y, Z);
            var xv = new Point3D(vector).CrossProduct(point);
            var vxxv = new Point3D(vector).CrossProduct(xv);
            var v1 = new Point3D(xv).Scale(W).Add(vxxv).Scale(2);
            return new Point3D(point).Add(v1);
        }
    }
}
