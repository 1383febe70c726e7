using System.Collections.Generic;
using System.Linq;
using FluentPDF.Layer.JavaScript;
using FluentPDF.Layer.Membership;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer
{
    /// <summary>
    /// The layers and layer memberships of one or more canvases, found by name, and the canvas
    /// that content is drawn into between BeginLayer and EndLayer.
    /// </summary>
    internal sealed class LayerService
    {
        private readonly List<Layer> layers = new List<Layer>();
        private readonly List<LayerMembershipBuilder> layerMemberships = new List<LayerMembershipBuilder>();
        /// <summary>
        /// One entry per BeginLayer: true where a layer was opened on the canvas, false where the
        /// name matched nothing, so EndLayer closes only what was opened.
        /// </summary>
        private readonly Stack<bool> openLayers = new Stack<bool>();
        private PdfCanvas pdfCanvas;

        internal void SetCanvas(PdfCanvas canvas) => pdfCanvas = canvas;

        internal PdfCanvas GetPdfCanvas() => pdfCanvas ?? Action.ToolTip.ToolTips.GetPdfCanvas();

        /// <summary>
        /// A later layer under the same name replaces the earlier one.
        /// </summary>
        internal void AddLayer(Layer layer)
        {
            layers.RemoveAll(x => x.GetName() == layer.GetName());
            layers.Add(layer);
        }

        internal void AddLayerMembership(LayerMembershipBuilder layerMembership)
        {
            layerMemberships.RemoveAll(x => x.GetName() == layerMembership.GetName());
            layerMemberships.Add(layerMembership);
        }

        internal bool Exists(string layerName) => GetLayerWithName(layerName) != null || GetLayerMembership(layerName) != null;

        internal Layer GetLayerWithName(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? null : layers.FirstOrDefault(x => x.GetName() == layerName);
        }

        internal LayerMembershipBuilder GetLayerMembership(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? null : layerMemberships.FirstOrDefault(x => x.GetName() == layerName);
        }

        internal JavaScriptLayer GetJavaScriptLayerWithReferenceName(string referenceName)
        {
            return layers.OfType<JavaScriptLayer>().FirstOrDefault(x => x.GetName() == referenceName);
        }

        /// <summary>
        /// The optional content a name stands for: a layer first, else a layer membership, else
        /// null.
        /// </summary>
        internal IPdfOCG GetPdfOcgWithName(string layerName)
        {
            var layer = GetLayerWithName(layerName);
            if (layer != null)
            {
                return layer.GetPdfLayer();
            }

            return GetLayerMembership(layerName)?.GetPdfLayerMembership();
        }

        /// <summary>
        /// Memberships refer to layers by name, so they are made once the layers are known.
        /// </summary>
        internal void CreatePdfLayerMemberships()
        {
            foreach (var layerMembership in layerMemberships)
            {
                layerMembership.GetPdfLayerMembership();
            }
        }

        /// <summary>
        /// Opens the layer or membership of that name on the canvas; an empty or unknown name
        /// opens nothing.
        /// </summary>
        internal void BeginLayer(string layerName)
        {
            var ocg = GetPdfOcgWithName(layerName);
            if (ocg != null)
            {
                GetPdfCanvas().BeginLayer(ocg);
            }

            openLayers.Push(ocg != null);
        }

        internal void EndLayer()
        {
            if (openLayers.Count > 0 && openLayers.Pop())
            {
                GetPdfCanvas().EndLayer();
            }
        }

        /// <summary>
        /// Closes every layer still open.
        /// </summary>
        internal void ForceEndLayer()
        {
            while (openLayers.Count > 0)
            {
                EndLayer();
            }
        }
    }
}
