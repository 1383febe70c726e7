/*
 * Collects the interactive behaviours of one page region through a fluent interface: tooltips, a
 * hyperlink, a jump to a named destination, JavaScript, layer (OCG) state changes, an Excel export
 * and an arrow. Each setter stores its value and returns the owning builder, so a chain resumes
 * where it started. CreateAction records the box, layer and minimum size and registers the action
 * with ToolTips. Create later turns every configured behaviour into a PdfAction, chains them in a
 * fixed order and places them as one link annotation through ActionCreator. Cast copies the whole
 * configuration onto an action for another builder type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action.Excel;
using FluentPDF.Action.Javascript;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Table.Cell;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace FluentPDF.Action
{
    internal sealed class Action<TBuilder> : IAction<TBuilder>, IContentBuilder<TBuilder>
    {
        /// <summary>
        /// Returned by the fluent setters so that chaining continues on the owner rather than on
        /// this action.
        /// </summary>
        private readonly TBuilder builder;
        /// <summary>
        /// Set only by the canvas constructor or SetCanvasObject, and read only by AddArrow.
        /// </summary>
        private CanvasObject canvasObject;
        private readonly IPdfBuilder pdfBuilder;
        private string referenceNameTo;
        private string hyperlink;
        /// <summary>
        /// Becomes true only when the settings allow printing tooltips, so with tooltips disabled
        /// nothing tooltip-related reaches GetHasAction or Create.
        /// </summary>
        private bool hasToolTip;
        /// <summary>
        /// A non-null value selects the plain-text tooltip in CreateToolTip. Null selects the
        /// collected block elements in toolTipContent.
        /// </summary>
        private string fastToolTipContent;
        private PdfFont pdfFont;
        private OcgState<TBuilder> ocgState;
        private JavaScriptBuilder<TBuilder> javaScriptActionBuilder;
        private IBoundingBox boundingBox;
        private LayerService layerService;
        private string layerName;
        private double minimumSize;
        private ArrowBuilder<TBuilder> arrow;
        private ExportExcel<TBuilder> exportToExcel;

        /// <summary>
        /// When set, Create first places a named destination with this name over the box, so
        /// another action's ReferenceTo can jump here.
        /// </summary>
        public string ReferenceNameForThis { get; set; }

        private readonly List<IBlockElement> toolTipContent = new List<IBlockElement>();

        /// <summary>
        /// Used when there is no canvas, so the JavaScript and Excel builders get no layer service
        /// and layerService stays null until CreateAction or Create supplies one.
        /// </summary>
        internal Action(TBuilder builder, IPdfBuilder pdfBuilder)
        {
            this.builder = builder;
            this.pdfBuilder = pdfBuilder;
            ocgState = new OcgState<TBuilder>(builder);
            javaScriptActionBuilder = new JavaScriptBuilder<TBuilder>(builder, null, pdfBuilder);
            exportToExcel = new ExportExcel<TBuilder>(builder, null, pdfBuilder, javaScriptActionBuilder);
        }

        /// <summary>
        /// Takes both the PdfBuilder and the layer service from the canvas, so OCG and Excel output
        /// can address that canvas's layers.
        /// </summary>
        internal Action(TBuilder builder, CanvasObject canvasObject)
        {
            this.builder = builder;
            this.canvasObject = canvasObject;
            pdfBuilder = canvasObject.PdfBuilder;
            ocgState = new OcgState<TBuilder>(builder);
            layerService = canvasObject.GetLayerService();
            javaScriptActionBuilder = new JavaScriptBuilder<TBuilder>(builder, canvasObject.GetLayerService(), pdfBuilder);
            exportToExcel = new ExportExcel<TBuilder>(builder, canvasObject.GetLayerService(), pdfBuilder, javaScriptActionBuilder);
        }

        public void SetCanvasObject(CanvasObject inputCanvasObject)
        {
            canvasObject = inputCanvasObject;
        }

        /// <summary>
        /// Builds the copy with the PdfBuilder constructor, so canvasObject is not carried over.
        /// The OCG, JavaScript, Excel and arrow builders are recast to the new builder type. Box,
        /// layer service and tooltip elements are shared references, but the element list itself is
        /// new.
        /// </summary>
        public Action<T> Cast<T>(T newBuilder)
        {
            var newAction = new Action<T>(newBuilder, pdfBuilder)
            {
                referenceNameTo = referenceNameTo,
                hyperlink = hyperlink,
                hasToolTip = hasToolTip,
                fastToolTipContent = fastToolTipContent,
                pdfFont = pdfFont,
                ocgState = ocgState.Cast(newBuilder),
                javaScriptActionBuilder = javaScriptActionBuilder.Cast(newBuilder),
                exportToExcel = exportToExcel.Cast(newBuilder),
                ReferenceNameForThis = ReferenceNameForThis,
                boundingBox = boundingBox,
                layerService = layerService,
                layerName = layerName,
                minimumSize = minimumSize
            };
            // The arrow is optional, so a null arrow stays null in the copy.
            newAction.arrow = arrow?.Cast(newBuilder);
            newAction.toolTipContent.AddRange(toolTipContent);
            return newAction;
        }

        public TBuilder ReferenceTo(string referenceName)
        {
            referenceNameTo = referenceName;
            return builder;
        }
        
        /// <summary>
        /// Clearing the plain text switches CreateToolTip to the block-element path. The tooltip
        /// only counts once Add records an element with tooltips enabled.
        /// </summary>
        public IContentBuilder<TBuilder> ToolTip()
        {
            fastToolTipContent = null;
            return this;
        }

        public TBuilder ToolTip(string toolTip)
        {
            // With tooltip printing disabled, the call still returns the builder, so chains keep
            // working but nothing is stored.
            if (!pdfBuilder.Settings.GetPrintToolTips()) return builder;
            hasToolTip = true;
            fastToolTipContent = toolTip;
            pdfFont = Fonts.Regular;
            return builder;
        }

        public TBuilder ToolTip(string toolTip, PdfFont font)
        {
            if (!pdfBuilder.Settings.GetPrintToolTips()) return builder;
            hasToolTip = true;
            fastToolTipContent = toolTip;
            pdfFont = font;
            return builder;
        }
        
        /// <summary>
        /// Converts the text and defers to the string overload, which applies the same settings
        /// check again.
        /// </summary>
        public TBuilder ToolTip(System.Text.StringBuilder toolTip, PdfFont font)
        {
            if (!pdfBuilder.Settings.GetPrintToolTips()) return builder;
            ToolTip(toolTip.ToString(), font);
            return builder;
        }

        public TBuilder Hyperlink(string inputHyperlink)
        {
            hyperlink = inputHyperlink;
            return builder;
        }

        public IContentBuilder<TBuilder> Add(IBlockElement element)
        {
            // A null element is skipped before the settings check, so it never marks the action as
            // having a tooltip.
            if (element == null) return this;
            if (!pdfBuilder.Settings.GetPrintToolTips()) return this;
            hasToolTip = true;
            toolTipContent.Add(element);
            return this;
        }

        public IContentBuilder<TBuilder> Add(IEnumerable<IBlockElement> elements)
        {
            if (!pdfBuilder.Settings.GetPrintToolTips()) return this;
            hasToolTip = true;
            toolTipContent.AddRange(elements);
            return this;
        }

        public IContentBuilder<TBuilder> Add(BlockElementAction element)
        {
            if (!pdfBuilder.Settings.GetPrintToolTips()) return this;
            hasToolTip = true;
            // Each BlockElementAction is built at the moment it is added, and only its built
            // element is kept.
            toolTipContent.Add(element.Build());
            return this;
        }

        public IContentBuilder<TBuilder> Add(IEnumerable<BlockElementAction> elements)
        {
            if (!pdfBuilder.Settings.GetPrintToolTips()) return this;
            hasToolTip = true;
            toolTipContent.AddRange(elements.Select(x => x.Build()));
            return this;
        }

        public IExportExcel<TBuilder> ToExcel()
        {
            return exportToExcel;
        }

        public ISetOcgState<TBuilder> SetOcgState()
        {
            return ocgState;
        }

        public IJavaScriptBuilder<TBuilder> JavaScript()
        {
            return javaScriptActionBuilder;
        }

        public TBuilder Build()
        {
            return builder;
        }

        internal string GetReferenceTo()
        {
            return referenceNameTo;
        }

        internal string GetURI()
        {
            return hyperlink;
        }

        /// <summary>
        /// True when any behaviour Create could emit is configured. Callers can use it to skip
        /// regions with nothing to attach.
        /// </summary>
        internal bool GetHasAction()
        {
            return hasToolTip || GetHasReferenceTo() || GetHasHyperlink() ||
                   arrow != null || !string.IsNullOrEmpty(javaScriptActionBuilder.GetJavaScriptCommandString()) ||
                   exportToExcel.AnySet() || ocgState.IsOcgStateSet();
        }

        internal bool GetHasToolTip()
        {
            return hasToolTip;
        }

        internal bool GetHasReferenceTo()
        {
            return !string.IsNullOrEmpty(referenceNameTo);
        }

        internal bool GetHasHyperlink()
        {
            return !string.IsNullOrEmpty(hyperlink);
        }

        /// <summary>
        /// Wraps the element with a copy of this action cast to the IPdfBuilder, so the copy's
        /// fluent calls return the PdfBuilder rather than this action's builder.
        /// </summary>
        internal BlockElementAction AddActionToBlockElement(IBlockElement blockElement)
        {
            return new BlockElementAction(blockElement, this.Cast(pdfBuilder));
        }

        /// <summary>
        /// Create runs later from the ToolTips registration and relies on the box, layer name,
        /// layer service and minimum size stored here. A minimum size of 6 matches ActionCreator's
        /// default.
        /// </summary>
        internal void CreateAction(IBoundingBox box, LayerService layerServiceInput = null, string layerNameInput = null, double minimumSizeInput = 6)
        {         
            boundingBox = box;
            layerName = layerNameInput;
            layerService = layerServiceInput;
            minimumSize = minimumSizeInput;
            ToolTips.AddAction(this);
        }

        public CloseToolTipLayerAction Create()
        {          
            // The destination is added before any link, whether or not this action has behaviours
            // of its own.
            AddDestination(boundingBox);
            // Null when there is no layer service, in which case the link annotation is placed
            // without a layer.
            var pdfLayer = layerService?.GetPdfOcgWithName(layerName);
            var actions = new List<PdfAction>();

            // Excel output contributes script text, which is appended so it ends up in the single
            // JavaScript action built below. It also contributes a layer that a SetOcgState action
            // switches on first in the chain. A missing layer service is taken from a new
            // CanvasBuilder so the later OCG step has one.
            var excelOutput = exportToExcel.AddToJavascript(boundingBox.RightTopCorner());
            if (excelOutput != null)
            {
                javaScriptActionBuilder.Append(excelOutput.Javascript);
                if (layerService == null)
                {
                    var canvasBuilder = new CanvasBuilder(pdfBuilder);
                    layerService = canvasBuilder.LayerService;
                }
                var setOcgState =
                    PdfAction.CreateSetOcgState(new List<PdfActionOcgState>{new PdfActionOcgState(PdfName.ON,new List<PdfDictionary>{excelOutput.Layer})});
                actions.Add(setOcgState);
            }
            // Returns null without a tooltip, which is why the result at the end is read with ?.
            var completeToolTip = CreateToolTip();

            if (hasToolTip)
                actions.Add(completeToolTip.CreateAction(pdfBuilder.Document));
            var javascript = javaScriptActionBuilder.GetJavaScriptCommandString();

            if (!string.IsNullOrEmpty(javascript))
            {
                actions.Add(PdfAction.CreateJavaScript(javascript));
            }

            if (ocgState.IsOcgStateSet())
            {
                actions.Add(ocgState.GetPdfAction(layerService));
            }

            if (!string.IsNullOrEmpty(hyperlink))
                actions.Add(PdfAction.CreateURI(hyperlink));

            if (!string.IsNullOrEmpty(referenceNameTo))
                actions.Add(PdfAction.CreateGoTo(referenceNameTo));

            if (arrow != null)
            {
                actions.Add(arrow.CreateAction(boundingBox, layerName));
            }

            // Removes null entries, for example an OCG or arrow action that produced nothing. With
            // nothing left, no annotation is added and null is returned.
            actions = actions.Where(x => x != null).ToList();
            if (!actions.Any())
            {
                return null;
            }

            var firstAction =actions.First();

            // Each remaining action is attached to the first through Next, so for [A, B, C] both B
            // and C are added to A and run after it. The build order fixes the run order: Excel
            // layer, tooltip, JavaScript, OCG, URI, GoTo, arrow.
            for (var i = 1; i < actions.Count; i++)
            {
                firstAction.Next(actions[i]);
            }
            
            ActionCreator.CreateActionLink(firstAction, boundingBox, pdfLayer, minimumSize);
            // Hands back the tooltip's close-layer action so the caller can wire up closing it;
            // null when there is no tooltip.
            return completeToolTip?.GetCloseToolTipLayer();
        }

        /// <summary>
        /// Plain text with pdfFont wins whenever fastToolTipContent is non-null. Otherwise the
        /// collected block elements form the tooltip.
        /// </summary>
        private ToolTip.ToolTip CreateToolTip()
        {
            if (hasToolTip)
            {
                if (fastToolTipContent == null)
                {
                    return new ToolTip.ToolTip(toolTipContent, boundingBox, minimumSize, layerService, layerName);
                }

                return new ToolTip.ToolTip(fastToolTipContent, pdfFont, boundingBox, minimumSize, layerService, layerName);
            }

            return null;
        }
    
        private void AddDestination(IBoundingBox box)
        {
            if (!string.IsNullOrEmpty(ReferenceNameForThis))
            {
                ActionCreator.CreateDestination(pdfBuilder, box, ReferenceNameForThis);
            }
        }

        /// <summary>
        /// Transfers JavaScript, the off, on and toggle layer lists, the hyperlink, the reference
        /// and the plain tooltip text onto another action. Block-element tooltips, arrow and Excel
        /// settings are not transferred. The tooltip goes through ToolTip(string), so the target
        /// uses Fonts.Regular.
        /// </summary>
        public void AddThisToOtherAction<T>(IAction<T> addToOther)
        {
            var thisJavaScript = javaScriptActionBuilder.GetJavaScriptCommandString();
            if (!string.IsNullOrEmpty(thisJavaScript))
            {
                addToOther.JavaScript().Append(thisJavaScript);
            }

            if (ocgState.GetOffLayerNames().Any())
            {
                addToOther.SetOcgState().AddOffLayers(ocgState.GetOffLayerNames());
            }

            if (ocgState.GetOnLayerNames().Any())
            {
                addToOther.SetOcgState().AddOnLayers(ocgState.GetOnLayerNames());
            }

            if (ocgState.GetToggleLayerNames().Any())
            {
                addToOther.SetOcgState().AddToggleLayers(ocgState.GetToggleLayerNames());
            }

            if (!string.IsNullOrEmpty(hyperlink))
            {
                addToOther.Hyperlink(hyperlink);
            }

            if (!string.IsNullOrEmpty(referenceNameTo))
            {
                addToOther.ReferenceTo(referenceNameTo);
            }

            if (!string.IsNullOrEmpty(fastToolTipContent))
            {
                addToOther.ToolTip(fastToolTipContent);
            }
            
            if (!string.IsNullOrEmpty(fastToolTipContent))
            {
                addToOther.ToolTip(fastToolTipContent);
            }
        }

        /// <summary>
        /// Replaces any earlier arrow. The arrow receives canvasObject, which is null for actions
        /// made by the PdfBuilder constructor or by Cast.
        /// </summary>
        public IArrowToBuilder<IArrowBuilder<TBuilder>> AddArrow()
        {
            arrow = new ArrowBuilder<TBuilder>(pdfBuilder, builder, canvasObject);
            return arrow;
        }
    }

}
