/*
 * Second step of the quaternion chain once the forward (Z) axis is known. The caller gives a left
 * or an up axis. That axis is checked for null and zero and made unit length by
 * UnitVector3DBuilder. The remaining X or Y axis is derived from a cross product with the forward
 * axis. Only the X and Y axes go into Matrix3X3, which is then converted to a quaternion. The
 * stored forward axis is used only to derive the missing axis.
 */
using Common.Geometry.Builder.Vector;
using Common.Math;
using Common.InversionOfControl.FluentAPI;
namespace Common.Geometry.Builder.Quaternion
{
    internal sealed class QuaternionForwardVector3DBuilder : IQuaternionForwardVector3DBuilder, ILeftVectorBuilder<global::Common.Geometry.Quaternion>, IFluentInterface, IUpVectorBuilder<global::Common.Geometry.Quaternion>
    {
        /// <summary>
        /// Already unit length when passed in by QuaternionBuilder.
        /// </summary>
        private readonly Point3D forwardVector;

        public QuaternionForwardVector3DBuilder(Point3D forwardVector)
        {
            this.forwardVector = forwardVector;
        }

        public global::Common.Geometry.Quaternion LeftVector(double x, double y, double z)
        {
            return DictionX(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Quaternion LeftVector(Point3D vector)
        {
            return DictionX(vector);
        }

        public global::Common.Geometry.Quaternion DictionX(double x, double y, double z)
        {
            return DictionX(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Quaternion DictionX(Point3D vector)
        {
            var xVector = new UnitVector3DBuilder("Left/X").Build(vector);
            // The result is forward × left. The forward axis is copied first so the stored field
            // stays reusable. The result has unit length only when forward and left are
            // perpendicular; nothing here checks or renormalizes it.
            var yVector = forwardVector.DeepCopy().CrossProduct(xVector);
            return new Matrix3X3(xVector, yVector).ConvertTransformationMatrixToQuaternion();
        }

        public global::Common.Geometry.Quaternion UpVector(double x, double y, double z)
        {
            return DictionY(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Quaternion UpVector(Point3D vector)
        {
            return DictionY(vector);
        }

        public global::Common.Geometry.Quaternion DictionY(double x, double y, double z)
        {
            return DictionY(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Quaternion DictionY(Point3D vector)
        {
            var yVector = new UnitVector3DBuilder("Up/Y").Build(vector);
            // The result is up × forward, computed on a copy of the validated up axis. As with
            // DictionX, it has unit length only when up and forward are perpendicular.
            var xVector = yVector.DeepCopy().CrossProduct(forwardVector);
            return new Matrix3X3(xVector, yVector).ConvertTransformationMatrixToQuaternion();
        }
    }
}
