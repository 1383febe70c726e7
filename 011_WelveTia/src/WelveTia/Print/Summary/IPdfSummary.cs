/*
 * Draws the summary onto a supplied canvas builder facade.
 */
using FluentPDF.Canvas;

namespace WelveTia.Print.Summary
{
  public interface IPdfSummary
  {
    void Create(ICanvasBuilderFacade canvas);
  }
}
