/*
 * Fluent step that takes a 3D end location and returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface IEndLocationBuilder<out TBuilder>
    {
        TBuilder EndLocation(double x, double y, double z);
    }
}
