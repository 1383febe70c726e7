/*
 * Second step of the quaternion chain once the up (Y) axis is known. The caller gives a left or a
 * forward axis, validated and made unit length by UnitVector3DBuilder. A left axis goes straight
 * into Matrix3X3 with the stored up axis. A forward axis only serves to derive the left axis as up
 * × forward. In both cases the matrix receives the left axis first and the up axis second, and is
 * converted to a quaternion.
 */
using Common.Geometry.Builder.Vector;
using Common.Math;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Quaternion
{
    /// <summary>
    /// Holds the up (Y) axis; the stored unit up vector goes into the matrix as it is.
    /// </summary>
    internal sealed class QuaternionUpVector3DBuilder : IQuaternionUpVector3DBuilder, ILeftVectorBuilder<global::Common.Geometry.Quaternion>, IFluentInterface, IForwardVectorBuilder<global::Common.Geometry.Quaternion>
    {
        private readonly Point3D upVector;

        public QuaternionUpVector3DBuilder(Point3D upVector)
        {
            this.upVector = upVector;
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
            // The validated left axis and the stored up axis are passed as they are, with no check
            // that they are perpendicular.
            return new Matrix3X3(new UnitVector3DBuilder("Left/X").Build(vector), upVector).ConvertTransformationMatrixToQuaternion();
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
            // Up is copied before the cross product so the same stored up vector can also be
            // passed unchanged as the matrix's second axis.
            return new Matrix3X3(upVector.DeepCopy().CrossProduct(zVector), upVector).ConvertTransformationMatrixToQuaternion();
        }
    }
}
