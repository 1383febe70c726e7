/*
 * Fluent step that takes a 3D start location and then returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface IStartLocationBuilder<out TBuilder>
    {
        TBuilder StartLocation(double x, double y, double z);
    }
}
