using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment3D;

/// <summary>
/// Both steps of the 3D segment chain in one: Point1, then Point2.
/// </summary>
public interface ILineSegment3DBuilder : IPoint13DBuilder, IPoint23DBuilder, IFluentInterface
{
}
