/*
 * Second step of the quaternion chain once the left (X) axis is known. The caller gives an up or a
 * forward axis, validated and made unit length by UnitVector3DBuilder. An up axis goes straight
 * into Matrix3X3 together with the stored left axis. A forward axis is used only to derive the up
 * axis by a cross product, and the matrix is then built from left and that derived axis before
 * conversion to a quaternion.
 */
using Common.Geometry.Builder.Vector;
using Common.Math;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Quaternion
{
    /// <summary>
    /// Holds the left (X) axis, already of unit length, and passes it to the matrix.
    /// </summary>
    internal sealed class QuaternionLeftVector3DBuilder : IQuaternionLeftVector3DBuilder, IUpVectorBuilder<global::Common.Geometry.Quaternion>, IFluentInterface, IForwardVectorBuilder<global::Common.Geometry.Quaternion>
    {
        /// <summary>
        /// Stored as given. Both build paths pass it to the matrix unchanged.
        /// </summary>
        private readonly Point3D leftVector;

        public QuaternionLeftVector3DBuilder(Point3D leftVector)
        {
            this.leftVector = leftVector;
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
            // Left and up go into the matrix as they are; they are not checked for being
            // perpendicular.
            return new Matrix3X3(leftVector, yVector).ConvertTransformationMatrixToQuaternion();
        }

        public global::Common.Geometry.Quaternion ForwardVector(double x, double y, double z)
        {
            return DictionZ(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Quaternion ForwardVector(Point3D vector)
        {
            return DictionZ(vector);
        }

        public global::Common.Geometry.Quaternion DictionZ(double x, double y, double z)
        {
            return DictionZ(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Quaternion DictionZ(Point3D vector)
        {
            var zVector = new UnitVector3DBuilder("Forward/Z").Build(vector);
            // The result is forward × left. It is computed on a copy of the forward axis so that
            // the stored left axis, passed next to the matrix, is not the receiver of the cross
            // product.
            var yVector = zVector.DeepCopy().CrossProduct(leftVector);
            return new Matrix3X3(leftVector, yVector).ConvertTransformationMatrixToQuaternion();
        }
    }
}
