/*
 * An arc step that sets the direction and then asks for the start angle. Because it extends
 * IStartAngleBuilder, the direction can be skipped.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common;

public interface IArcRotationBuilder : IStartAngleBuilder, IFluentInterface
{
    IStartAngleBuilder Clockwise();
    IStartAngleBuilder CounterClockwise();
    IStartAngleBuilder IsClockwise(bool isClockwise);
}
