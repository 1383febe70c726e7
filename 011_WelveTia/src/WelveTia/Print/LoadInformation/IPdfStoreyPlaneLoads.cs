/*
 * Draws storey plane loads onto a supplied canvas builder facade.
 */
using FluentPDF.Canvas;

namespace WelveTia.Print.LoadInformation
{
  public interface IPdfStoreyPlaneLoads
  {
    void Create(ICanvasBuilderFacade canvas);
  }
}
