/*
 * The last arc step: giving the end angle completes and returns the Arc2D.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common;

public interface IEndAngleBuilder : IFluentInterface
{
    Arc2D EndAngle(double endAngle);
}
