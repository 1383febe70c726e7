/*
 * Fluent step that takes a three-component direction and then returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface IDirectionBuilder<out TBuilder>
    {
        TBuilder Direction(double x, double y, double z);
    }
}
