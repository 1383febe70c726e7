/*
 * Generic step that sets a line support start point in x, y and z, then returns TBuilder.
 */
namespace Fluent.StruXML.Supports.LineSupport
{
  public interface ILineSupportStartPointBuilder<out TBuilder>
  {
    TBuilder StartPoint(double x, double y, double z);
  }
}
