using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Line;

/// <summary>
/// Every step of the 2D line chain in one: start point (or fitted points), then end point or direction.
/// </summary>
public interface ILineBuilder : ILineInitializeBuilder, ILineDirectionBuilder, IFluentInterface
{
}
