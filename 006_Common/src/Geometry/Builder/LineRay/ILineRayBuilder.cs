using Common.Geometry.Builder.Line;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineRay;

/// <summary>
/// Every step of the 2D ray chain in one: point, then direction.
/// </summary>
public interface ILineRayBuilder : IPointBuilder, IDirection2DBuilder<LineRay2D>, IFluentInterface
{
}
