using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Plane;

/// <summary>
/// Every step of the plane chains in one: point and normal, three points, or a list of points.
/// </summary>
public interface IPlaneBuilder : IPointOnPlaneBuilder, IPlaneNormalVectorBuilder, IPoint2PlaneBuilder, IPoint3PlaneBuilder, IFluentInterface
{
}
