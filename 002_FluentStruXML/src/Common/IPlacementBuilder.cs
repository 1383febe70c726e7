/*
 * Fluent step that takes a 3D placement point and then returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface IPlacementBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetPlacement(double x, double y, double z);
    }
}
