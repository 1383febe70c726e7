/*
 * JavaScript layer chain: ReferenceName comes first, then optional hide or no-print flags, then
 * Build returns to the canvas facade.
 */
using FluentPDF.Common;
using FluentPDF.Canvas;

namespace FluentPDF.Layer.JavaScript
{
    public interface IJavaScriptLayerBuilder : IFluentInterface
    {
        IJavaScriptLayerBuilder HideInView();
        IJavaScriptLayerBuilder DoNotPrintLayer();
        ICanvasBuilderFacade Build();
    }
    public interface IReferenceName : IFluentInterface
    {
        IJavaScriptLayerBuilder ReferenceName(string referenceName);
    }
}
