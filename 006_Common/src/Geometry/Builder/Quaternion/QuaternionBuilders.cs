/*
 * Steps that set a quaternion's left, forward and up vectors. Each interface pairs its named
 * vector with a Diction method for one axis: X with left, Z with forward and Y with up. Each
 * method takes coordinates or a Point3D and returns TBuilder, so the caller's generic types fix
 * the order of the steps.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Quaternion;

public interface ILeftVectorBuilder<out TBuilder> : IFluentInterface
{
    TBuilder LeftVector(double x, double y, double z);
    TBuilder LeftVector(Point3D vector);
    TBuilder DictionX(double x, double y, double z);
    TBuilder DictionX(Point3D vector);
}

public interface IForwardVectorBuilder<out TBuilder> : IFluentInterface
{
    TBuilder ForwardVector(double x, double y, double z);
    TBuilder ForwardVector(Point3D vector);
    TBuilder DictionZ(double x, double y, double z);
    TBuilder DictionZ(Point3D vector);
}

public interface IUpVectorBuilder<out TBuilder> : IFluentInterface
{
    TBuilder UpVector(double x, double y, double z);
    TBuilder UpVector(Point3D vector);
    TBuilder DictionY(double x, double y, double z);
    TBuilder DictionY(Point3D vector);
}
