/*
 * Fluent step that sets a 2D button location and returns the next builder.
 */
using Common.Geometry;

namespace WelveTia.Print.Drawing.Builder
{
  public interface ISetButtonLocationBuilder<out TBuilder>
  {
    TBuilder SetButtonLocation(Point2D buttonLocation);
  }
}
