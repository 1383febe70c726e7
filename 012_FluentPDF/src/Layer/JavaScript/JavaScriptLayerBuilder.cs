using System;
using FluentPDF.Canvas;
using FluentPDF.Common;

namespace FluentPDF.Layer.JavaScript
{
    /// <summary>
    /// A layer that document JavaScript switches by its index among the canvas layers of the page,
    /// found by its reference name.
    /// </summary>
    internal sealed class JavaScriptLayerBuilder : IReferenceName, IJavaScriptLayerBuilder
    {
        private readonly ICanvasBuilderFacade facade;
        private readonly LayerService layerService;
        private string referenceName;
        private bool hideInView;
        private bool doNotPrint;

        internal JavaScriptLayerBuilder(ICanvasBuilderFacade facade, LayerService layerService)
        {
            this.facade = facade;
            this.layerService = layerService;
        }

        public IJavaScriptLayerBuilder ReferenceName(string name)
        {
            referenceName = name;
            return this;
        }

        public IJavaScriptLayerBuilder HideInView()
        {
            hideInView = true;
            return this;
        }

        public IJavaScriptLayerBuilder DoNotPrintLayer()
        {
            doNotPrint = true;
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            if (!string.IsNullOrEmpty(referenceName))
            {
                layerService.AddLayer(new JavaScriptLayer(layerService, referenceName, hideInView, doNotPrint));
            }

            return facade;
        }

        Type IFluentInterface.GetType() => GetType();
    }

    /// <summary>
    /// The index is the layer's place among the canvas layers of the page it is made on.
    /// </summary>
    internal sealed class JavaScriptLayer : Layer
    {
        private readonly int layerIndex;

        internal JavaScriptLayer(LayerService layerService, string referenceName, bool hideInView, bool doNotPrint)
            : base(layerService)
        {
            LayerName = referenceName;
            IsHiddenInView = hideInView;
            NotPrintedLayer = doNotPrint;
            layerIndex = Common.Conversion.LastPageCanvasLayerIndexCounter?.GetLayerIndex() ?? 0;
        }

        internal int GetLayerIndex() => layerIndex;
    }
}
