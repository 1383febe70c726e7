/*
 * Collects a name, a visibility policy and a list of layer names, then registers itself with the
 * LayerService on Build. Layer names stay strings until the PDF membership is first requested; at
 * that point each is looked up in the same LayerService. The PdfLayerMembership is made on that
 * first request and cached. The And, Or and Not expressions only set the policy.
 * CreateToolTipLayerMembership makes a separate, uncached membership from the same layer list.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Layer.Membership
{
    /// <summary>
    /// A named layer membership: content in it is visible by a policy over the layers it lists.
    /// The PDF membership is made on first use, when the listed layers exist.
    /// </summary>
    internal sealed class LayerMembershipBuilder : INameBuilder<ILayerMembershipBuilder>, ILayerMembershipBuilder, IAddLayerBuilder
    {
        private readonly ICanvasBuilderFacade facade;
        private readonly LayerService layerService;
        private readonly List<string> layerNames = new List<string>();
        private string name;
        /// <summary>
        /// Used when no policy or expression is chosen; a later policy call replaces an earlier
        /// one.
        /// </summary>
        private OCGVisibilityPolicy policy = OCGVisibilityPolicy.AnyOn;
        /// <summary>
        /// Stays null until GetPdfLayerMembership is first called.
        /// </summary>
        private PdfLayerMembership layerMembership;

        internal LayerMembershipBuilder(ICanvasBuilderFacade facade, LayerService layerService)
        {
            this.facade = facade;
            this.layerService = layerService;
        }

        /// <summary>
        /// LayerService compares this name to replace an earlier membership of the same name and to
        /// find it again.
        /// </summary>
        internal string GetName() => name;

        public ILayerMembershipBuilder Name(string layerName)
        {
            name = layerName;
            return this;
        }

        public IAddLayerBuilder AllOn() => Policy(OCGVisibilityPolicy.AllOn);

        public IAddLayerBuilder AllOff() => Policy(OCGVisibilityPolicy.AllOff);

        public IAddLayerBuilder AnyOn() => Policy(OCGVisibilityPolicy.AnyOn);

        public IAddLayerBuilder AnyOff() => Policy(OCGVisibilityPolicy.AnyOff);

        /// <summary>
        /// The expressions are written as the policy of the same meaning: And as all on, Or as
        /// any on, Not as all off.
        /// </summary>
        public IAddLayerBuilder And() => Expression(VisibilityExpression.And);

        public IAddLayerBuilder Or() => Expression(VisibilityExpression.Or);

        public IAddLayerBuilder Not() => Expression(VisibilityExpression.Not);

        public IAddLayerBuilder AddLayer(string layerName)
        {
            // Only the name is stored; an unknown name is passed over when the membership is made.
            // Duplicates are kept.
            layerNames.Add(layerName);
            return this;
        }

        public IAddLayerBuilder AddLayers(IEnumerable<string> layerNamesToAdd)
        {
            layerNames.AddRange(layerNamesToAdd);
            return this;
        }

        public ICanvasBuilderFacade Build()
        {
            // A membership without a name is not registered, so nothing can find it. Build still
            // returns to the canvas.
            if (!string.IsNullOrEmpty(name))
            {
                layerService.AddLayerMembership(this);
            }

            return facade;
        }

        internal PdfLayerMembership GetPdfLayerMembership()
        {
            // Made only once; layers added or a policy changed after the first call do not reach
            // the cached membership.
            if (layerMembership == null)
            {
                layerMembership = NewMembership();
            }

            return layerMembership;
        }

        /// <summary>
        /// A membership visible while this one is visible and the given (tool tip) layer is on:
        /// its layers and the given one, all on.
        /// </summary>
        internal IPdfOCG CreateToolTipLayerMembership(PdfLayer layer)
        {
            // A new membership on each call, listing the same resolved layers as this one.
            var toolTipMembership = NewMembership();
            toolTipMembership.AddLayer(layer);
            // Always AllOn here, whatever policy this membership has. The content then shows only
            // while every listed layer and the given layer are on.
            toolTipMembership.SetVisibilityPolicy(PdfName.AllOn);
            return toolTipMembership;
        }

        private PdfLayerMembership NewMembership()
        {
            // The document is taken from the service's canvas, or from the tool-tip canvas the
            // service falls back to, so one of them must be set by now.
            var membership = new PdfLayerMembership(layerService.GetPdfCanvas().GetDocument());
            foreach (var layerName in layerNames)
            {
                var layer = layerService.GetLayerWithName(layerName);
                if (layer != null)
                {
                    // Layers are looked up at this point, so only layers added to the service
                    // before the first use are included.
                    membership.AddLayer(layer.GetPdfLayer());
                }
            }

            // The enum member's name becomes the PDF name, so AllOff is written as /AllOff.
            membership.SetVisibilityPolicy(new PdfName(policy.ToString()));
            return membership;
        }

        private IAddLayerBuilder Policy(OCGVisibilityPolicy visibilityPolicy)
        {
            policy = visibilityPolicy;
            return this;
        }

        private IAddLayerBuilder Expression(VisibilityExpression expression)
        {
            switch (expression)
            {
                case VisibilityExpression.And:
                    return Policy(OCGVisibilityPolicy.AllOn);
                case VisibilityExpression.Or:
                    return Policy(OCGVisibilityPolicy.AnyOn);
                case VisibilityExpression.Not:
                    return Policy(OCGVisibilityPolicy.AllOff);
                default:
                    // Reached only by an enum value outside the three defined expressions.
                    throw new ArgumentOutOfRangeException(nameof(expression));
            }
        }

        Type IFluentInterface.GetType() => GetType();
    }
}
