/*
 * The second step of a 3D line. An end point or a direction vector, given as coordinates or a
 * Point3D, returns TBuilder.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Line3D;

public interface ILine3DDirectionBuilder<out TBuilder> : IFluentInterface
{
    TBuilder EndPoint(double x, double y, double z);
    TBuilder EndPoint(Point3D endPoint);
    TBuilder Direction(double x, double y, double z);
    TBuilder Direction(Point3D direction);
}
