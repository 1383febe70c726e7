/*
 * Creates an elevation reactions page on a supplied canvas.
 */
using FluentPDF.Canvas;

namespace WelveTia.Print.StoreyReactionInformation
{
  public interface IPdfElevationReactions
  {
    void CreatePage(ICanvasBuilderFacade canvas);
  }
}
