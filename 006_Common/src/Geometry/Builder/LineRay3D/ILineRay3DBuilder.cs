using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line3D;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineRay3D;

/// <summary>
/// Every step of the 3D ray chain in one: start point, then end point or direction.
/// </summary>
public interface ILineRay3DBuilder : IStart3DPointBuilder<ILine3DDirectionBuilder<global::Common.Geometry.LineRay3D>>, ILine3DDirectionBuilder<global::Common.Geometry.LineRay3D>, IFluentInterface
{
}
