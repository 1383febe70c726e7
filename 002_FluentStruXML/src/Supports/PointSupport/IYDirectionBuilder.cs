/*
 * Generic step that sets a three-component y direction, shared by the point and line chains, then
 * returns TBuilder.
 */
namespace Fluent.StruXML.Supports.PointSupport
{
    public interface IYDirectionBuilder<out TBuilder>
    {
      TBuilder YDirection(double x, double y, double z);
    }
}
