/*
 * Generic step that sets a three-component x direction, then returns TBuilder.
 */
namespace Fluent.StruXML.Supports.PointSupport
{
    public interface IXDirectionBuilder<out TBuilder>
    {
      TBuilder XDirection(double x, double y, double z);
    }
}
