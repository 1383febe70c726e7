/*
 * Generic step that sets a line support end point in x, y and z, then returns TBuilder.
 */
namespace Fluent.StruXML.Supports.LineSupport
{
  public interface ILineSupportEndPointBuilder<out TBuilder>
  {
    TBuilder EndPoint(double x, double y, double z);
  }
}
