/*
 * Fluent builder that sets the protected fields of Layer and registers the layer with LayerService
 * on Build. Each setter only stores a name or flag and returns the same instance, so the calls
 * chain in any order. Nothing reaches the PDF until the layer is built later through its base
 * class. Membership and JavaScript layers branch off into their own builders, which share the same
 * facade and service.
 */
using System;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Layer.JavaScript;
using FluentPDF.Layer.Membership;

namespace FluentPDF.Layer
{
    internal sealed class
        LayerBuilder : Layer, ILayerTypeBuilder, ILayerBuilder
    {
        private readonly ICanvasBuilderFacade facade;
        private readonly LayerService layerService;

        internal LayerBuilder(ICanvasBuilderFacade facade, LayerService layerService) : base(layerService)
        {
            this.facade = facade;
            this.layerService = layerService;
        }

        public ILayerBuilder Name(string layerName)
        {
            LayerName = layerName;
            return this;
        }

        public INameBuilder<ILayerMembershipBuilder> AddLayerMembership() 
            => new LayerMembershipBuilder(facade, layerService);

        public IReferenceName AddJavaScriptLayer() 
            => new JavaScriptLayerBuilder(facade, layerService);

        public bool Exists(string layerName) => layerService.Exists(layerName);

        public ILayerBuilder HideInView()
        {
            IsHiddenInView = true;

            return this;
        }

        public ILayerBuilder HideInLayers()
        {
            IsHiddenOnPanel = true;

            return this;
        }

        public ILayerBuilder DoNotPrintLayer()
        {
            NotPrintedLayer = true;

            return this;
        }

        public ILayerBuilder AddAsChildToLayerWithName(string parentLayerName)
        {
            ParentLayerName = parentLayerName;

            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            // A builder with no name is dropped: Build returns the facade without registering it.
            if (string.IsNullOrEmpty(LayerName)) {
                return facade;
            }

            layerService.AddLayer(this);

            return facade;
        }

        Type IFluentInterface.GetType() => GetType();
    }
}
