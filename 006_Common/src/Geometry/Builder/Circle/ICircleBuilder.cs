using Common.Geometry.Builder.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Circle;

/// <summary>
/// Every step of the circle chain in one: centre, then radius.
/// </summary>
public interface ICircleBuilder : ICenterBuilder<IRadiusBuilder<Circle2D>>, IRadiusBuilder<Circle2D>, IFluentInterface
{
}
