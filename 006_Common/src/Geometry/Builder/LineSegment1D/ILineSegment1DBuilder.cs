using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment1D;

/// <summary>
/// Both steps of the 1D segment chain in one: Point1, then Point2.
/// </summary>
public interface ILineSegment1DBuilder : IPoint1Builder, IPoint2Builder, IFluentInterface
{
}
