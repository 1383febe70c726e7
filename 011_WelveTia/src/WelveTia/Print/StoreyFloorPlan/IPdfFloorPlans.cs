/*
 * Creates a floor plan page without being given a canvas.
 */
using FluentPDF.Canvas;

namespace WelveTia.Print.StoreyFloorPlan
{
  public interface IPdfFloorPlans
  {
    void CreatePage();
  }
}
