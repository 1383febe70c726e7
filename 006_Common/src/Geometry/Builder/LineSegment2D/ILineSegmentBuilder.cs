using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment2D;

/// <summary>
/// Both steps of the 2D segment chain in one: Point1, then Point2.
/// </summary>
public interface ILineSegmentBuilder : IPoint1Builder, IPoint2Builder, IFluentInterface
{
}
