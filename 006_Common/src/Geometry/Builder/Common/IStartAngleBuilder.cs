/*
 * An arc step that takes the start angle, after which only EndAngle remains.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common;

public interface IStartAngleBuilder : IFluentInterface
{
    IEndAngleBuilder StartAngle(double startAngle);
}
