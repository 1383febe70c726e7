/*
 * Fluent step that takes a normal as three components and then returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface INormalBuilder<out TBuilder>
    {
        TBuilder Normal(double x, double y, double z);
    }
}
