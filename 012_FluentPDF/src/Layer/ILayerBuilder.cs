/*
 * Sets the flags for a named layer and an optional parent layer; Build then returns to the canvas
 * facade.
 */
using FluentPDF.Common;
using FluentPDF.Layer.Membership;

namespace FluentPDF.Layer
{
    public interface ILayerBuilder : IFluentInterface
    {
        ILayerBuilder HideInView();

        ILayerBuilder HideInLayers();

        ILayerBuilder DoNotPrintLayer();

        ILayerBuilder AddAsChildToLayerWithName(string parentLayerName);

        Canvas.ICanvasBuilderFacade Build();
    }
}
