/*
 * Fluent step that takes a 3D location and returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface ILocationBuilder<out TBuilder>
    {
        TBuilder Location(double x, double y, double z);
    }
}
