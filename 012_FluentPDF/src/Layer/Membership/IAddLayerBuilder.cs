/*
 * Collects layer names one at a time or in bulk; the inherited IBuilder then yields the canvas
 * facade.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using System.Collections.Generic;

namespace FluentPDF.Layer.Membership
{
    public interface IAddLayerBuilder : IBuilder<ICanvasBuilderFacade>, IFluentInterface
    {
        IAddLayerBuilder AddLayer(string layerName);

        IAddLayerBuilder AddLayers(IEnumerable<string> layerNames);
    }
}
