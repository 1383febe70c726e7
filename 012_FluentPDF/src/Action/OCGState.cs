/*
 * Gathers layer names in three lists (switch on, switch off, toggle) through a fluent chain and
 * turns them into a PDF Set-OCG-State action. Create builds the action and places it as a
 * clickable link over a box, while GetPdfAction returns the same action without a link. Names are
 * resolved to layers only at that point, through the LayerService passed in, so the lists can be
 * filled before the layers are looked up. Cast rebinds the collected names to another parent
 * builder.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Layer;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Action
{
    internal sealed class OcgState<TBuilder>: ISetOcgState<TBuilder>
    {
        private readonly TBuilder builder;
        /// <summary>
        /// The getters below return these lists themselves, so a caller that changes them changes
        /// this object's state.
        /// </summary>
        private readonly List<string> onLayerNames = new List<string>();
        private readonly List<string> offLayerNames = new List<string>();
        private readonly List<string> toggleLayerNames = new List<string>();
        
        internal OcgState(TBuilder builder)
        {
            this.builder = builder;
        }

        public List<string> GetOnLayerNames()
        {
            return onLayerNames;
        }
        
        public List<string> GetOffLayerNames()
        {
            return offLayerNames;
        }
        
        public List<string> GetToggleLayerNames()
        {
            return toggleLayerNames;
        }

        public OcgState<T> Cast<T>(T newBuilder)
        {
            var newOcgState = new OcgState<T>(newBuilder);
            // Names are copied into the new instance's own lists; later additions to either object
            // do not reach the other.
            newOcgState.onLayerNames.AddRange(onLayerNames);
            newOcgState.offLayerNames.AddRange(offLayerNames);
            newOcgState.toggleLayerNames.AddRange(toggleLayerNames);
            return newOcgState;
        }
        
        public TBuilder Build()
        {
            return builder;
        }

        public ISetOcgState<TBuilder> AddOnLayers(List<string> layers)
        {
            // Duplicates are kept, so a name added twice appears twice in the action.
            onLayerNames.AddRange(layers);
            return this;
        }

        public ISetOcgState<TBuilder> AddOnLayers(string layer)
        {
            onLayerNames.Add(layer);
            return this;
        }

        public ISetOcgState<TBuilder> AddOffLayers(List<string> layers)
        {
            offLayerNames.AddRange(layers);
            return this;
        }
        
        public ISetOcgState<TBuilder> AddOffLayers(string layer)
        {
            offLayerNames.Add(layer);
            return this;
        }

        public ISetOcgState<TBuilder> AddToggleLayers(List<string> layers)
        {
            toggleLayerNames.AddRange(layers);
            return this;
        }
        
        public ISetOcgState<TBuilder> AddToggleLayers(string layer)
        {
            toggleLayerNames.Add(layer);
            return this;
        }

        public bool IsOcgStateSet()
        {
            // True as soon as any of the three lists has an entry.
            if (onLayerNames.Any() || offLayerNames.Any() || toggleLayerNames.Any())
            {
                return true;
            }

            return false;
        }

        public void Create(PdfDocument pdfDocument, IBoundingBox box, LayerService layerService, IPdfOCG actionLayer)
        {
            // Each name must match a layer registered in layerService; the lookup result is
            // dereferenced without a null check.
            var toggleState = toggleLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            var onState = onLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            var offState = offLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            // Entries are written in the order Toggle, ON, OFF, and each one is present even when
            // its list is empty.
            var actionPdf = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>()
            {
                new PdfActionOcgState(PdfName.Toggle, toggleState),
                new PdfActionOcgState(PdfName.ON, onState),
                new PdfActionOcgState(PdfName.OFF, offState)
            });
            pdfDocument.GetLastPage();
            // Link over the box, with 6 as the minimum size, attached to actionLayer.
            ActionCreator.CreateActionLink(actionPdf, box, actionLayer, 6);
        }
        
        public PdfAction GetPdfAction(LayerService layerService)
        { 
            // Same resolution and order as Create, but no link is placed.
            var toggleState = toggleLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            var onState = onLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            var offState = offLayerNames.Select(layer => layerService.GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            return PdfAction.CreateSetOcgState(new List<PdfActionOcgState>()
            {
                new PdfActionOcgState(PdfName.Toggle, toggleState),
                new PdfActionOcgState(PdfName.ON, onState),
                new PdfActionOcgState(PdfName.OFF, offState)
            });
        }
    }
}
