/*
 * Starts the fluent quaternion chain. Identity returns the quaternion (1, 0, 0, 0) directly.
 * Otherwise, the caller picks one of three axes: left/X, up/Y or forward/Z. That axis is made unit
 * length and handed to a second-step builder for that axis, which takes one more axis and produces
 * the quaternion. LeftVector, UpVector and ForwardVector are aliases of DictionX, DictionY and
 * DictionZ, and the coordinate overloads only wrap their values in a Point3D.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Quaternion
{
    /// <summary>
    /// The class has no fields, so one instance can start any number of independent chains.
    /// </summary>
    public class QuaternionBuilder : ILeftVectorBuilder<IQuaternionLeftVector3DBuilder>, IFluentInterface, IUpVectorBuilder<IQuaternionUpVector3DBuilder>, IForwardVectorBuilder<IQuaternionForwardVector3DBuilder>
    {
        public global::Common.Geometry.Quaternion Identity()
        {
            return new global::Common.Geometry.Quaternion(1, 0, 0, 0);
        }

        public IQuaternionLeftVector3DBuilder LeftVector(double x, double y, double z)
        {
            return DictionX(new Point3D(x, y, z));
        }

        public IQuaternionLeftVector3DBuilder LeftVector(Point3D vector)
        {
            return DictionX(vector);
        }

        public IQuaternionLeftVector3DBuilder DictionX(double x, double y, double z)
        {
            return DictionX(new Point3D(x, y, z));
        }

        public IQuaternionLeftVector3DBuilder DictionX(Point3D vector)
        {
            // The first axis is scaled to unit length in place, but not validated.
            return new QuaternionLeftVector3DBuilder(vector.ConvertToUnitVector());
        }

        public IQuaternionUpVector3DBuilder UpVector(double x, double y, double z)
        {
            return DictionY(new Point3D(x, y, z));
        }

        public IQuaternionUpVector3DBuilder UpVector(Point3D vector)
        {
            return DictionY(vector);
        }

        public IQuaternionUpVector3DBuilder DictionY(double x, double y, double z)
        {
            return DictionY(new Point3D(x, y, z));
        }

        public IQuaternionUpVector3DBuilder DictionY(Point3D vector)
        {
            // The second step validates its own axis through UnitVector3DBuilder, but this first
            // axis only passes through ConvertToUnitVector.
            return new QuaternionUpVector3DBuilder(vector.ConvertToUnitVector());
        }

        public IQuaternionForwardVector3DBuilder ForwardVector(double x, double y, double z)
        {
            return DictionZ(new Point3D(x, y, z));
        }

        public IQuaternionForwardVector3DBuilder ForwardVector(Point3D vector)
        {
            return DictionZ(vector);
        }

        public IQuaternionForwardVector3DBuilder DictionZ(double x, double y, double z)
        {
            return DictionZ(new Point3D(x, y, z));
        }

        public IQuaternionForwardVector3DBuilder DictionZ(Point3D vector)
        {
            // The forward axis goes to a builder that later accepts a left or an up axis as the
            // second one.
            return new QuaternionForwardVector3DBuilder(vector.ConvertToUnitVector());
        }
    }
}
