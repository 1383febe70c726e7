/*
 * Adds a page sized from a 2D content size.
 */
using Common.Geometry;

namespace WelveTia.Print.Drawing.PaperSize.DrawingPaperSize
{
  public interface IDrawingPaperSize
  {
    void AddPage(Point2D contentSize);
  }
}
