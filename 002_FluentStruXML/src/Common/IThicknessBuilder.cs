/*
 * Fluent step that takes a single thickness value and then returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface IThicknessBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetThickness(double thickness);
    }
}
