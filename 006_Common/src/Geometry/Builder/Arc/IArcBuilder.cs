using Common.Geometry.Builder.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Arc;

/// <summary>
/// Every step of the arc chain in one: centre, radius, rotation, start angle and end angle.
/// </summary>
public interface IArcBuilder : ICenterBuilder<IRadiusBuilder<IArcRotationBuilder>>, IRadiusBuilder<IArcRotationBuilder>, IArcRotationBuilder, IEndAngleBuilder, IFluentInterface
{
}
