/*
 * Holds one layer's settings and turns them into an iText PdfLayer lazily, once per instance.
 * GetPdfLayer and AddChild both build through AddLayerToPdf. AddLayerToPdf applies the view, panel
 * and print flags, links the layer under a parent looked up by name through LayerService, and then
 * begins and ends the layer there. The isBuild flag makes later calls reuse the same PdfLayer.
 */
using System.Collections.Generic;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer
{
    internal class Layer
    {
        private readonly LayerService layerService;
        private readonly List<Layer> childLayers = new();
        protected string LayerName;

        private PdfLayer? layer;
        protected string? ParentLayerName;

        protected bool IsHiddenInView;
        protected bool IsHiddenOnPanel;
        protected bool NotPrintedLayer;
        private bool isBuild;

        public Layer(LayerService layerService) => this.layerService = layerService;

        internal string GetName() => LayerName;

        internal PdfLayer GetPdfLayer()
        {
            if (!isBuild) {
                AddLayerToPdf();
            }

            return layer!;
        }

        /// <summary>
        /// Builds this parent first so its PdfLayer exists, then links the child's PdfLayer under
        /// it; a child calling in from AddLayerToPdf has already created its own.
        /// </summary>
        private void AddChild(Layer childLayer)
        {
            if (!IsBuild()) {
                AddLayerToPdf();
            }

            childLayers.Add(childLayer);

            if (isBuild) {
                layer!.AddChild(childLayer.layer);
            }
        }

        internal bool IsLayerVisible() => !IsHiddenInView;

        internal Layer? GetParent() => layerService.GetLayerWithName(ParentLayerName!);

        internal bool IsBuild() => isBuild;

        public void AddLayerToPdf()
        {
            if (isBuild) {
                return;
            }

            // A layer hidden from the panel gets an empty title.
            layer = new PdfLayer(IsHiddenOnPanel ? "" : LayerName, layerService.GetPdfCanvas().GetDocument());

            if (IsHiddenInView) {
                layer.SetView(false);
            }

            if (IsHiddenOnPanel) {
                layer.SetOnPanel(false);
            }

            if (NotPrintedLayer) {
                layer.SetPrint("ToolTips", false);
            }

            // If no layer has that name, no parent link is made.
            if (!string.IsNullOrEmpty(ParentLayerName)) {
                layerService.GetLayerWithName(ParentLayerName!)?.AddChild(this);
            }

            isBuild = true;

            layerService.BeginLayer(LayerName);
            layerService.EndLayer();
        }
    }
}
