using Common.Geometry.Builder.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Line3D;

/// <summary>
/// Every step of the 3D line chain in one: start point, then end point or direction.
/// </summary>
public interface ILine3DBuilder : IStart3DPointBuilder<ILine3DDirectionBuilder<global::Common.Geometry.Line3D>>, ILine3DDirectionBuilder<global::Common.Geometry.Line3D>, IFluentInterface
{
}
