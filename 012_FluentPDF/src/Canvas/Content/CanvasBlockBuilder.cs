/*
 * Gathers iText block elements, renders them through CanvasToImageBuilder into an image identified
 * by a key, and draws that image at an anchor point on the layer named by GetLayerName. Construct
 * must run first so the anchor exists, and Build must run before Create, because Build renders and
 * measures the content and fills size and guid. The alignment settings pick which point of the
 * block the anchor marks, and OffsetAlignment turns that choice into a shift from the anchor to
 * the lower-left corner. A scaling factor waits in scale: corner queries apply it and then undo
 * it, while Create applies it to anchor and size for good and resets it to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Reference;
using iText.Kernel.Geom;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content
{
    internal sealed class CanvasBlockBuilder : CanvasObjectBuilder<IContentToolTipBuilder<ICanvasBuilderFacade>>,
        ICanvasBlockBuilder
    {
        /// <summary>
        /// Measured extent of the rendered content; it stays (0,0) until Build runs.
        /// </summary>
        private PdfPoint size = new PdfPoint(0, 0);

        private readonly List<IBlockElement> elementsObject = new List<IBlockElement>();
        /// <summary>
        /// With the defaults Bottom and Left the anchor is the block's lower-left corner and
        /// OffsetAlignment adds no shift.
        /// </summary>
        private VerticalAlignment verticalAlignment = FluentPDF.Enum.VerticalAlignment.Bottom;

        private HorizontalAlignment horizontalAlignment = FluentPDF.Enum.HorizontalAlignment.Left;

        private PointBuilder<IContentToolTipBuilder<ICanvasBuilderFacade>> anchor;

        /// <summary>
        /// Pending factor set by ScaleEverythingExceptFontSize; a new call replaces an earlier
        /// factor rather than multiplying it.
        /// </summary>
        private double scale = 1;

        public IContentBuilder<ICanvasBuilderFacade> Add(IBlockElement element)
        {
            this.elementsObject.Add(element);
            return this;
        }

        public IContentBuilder<ICanvasBuilderFacade> Add(IEnumerable<IBlockElement> elements)
        {
            this.elementsObject.AddRange(elements);
            return this;
        }

        public IContentBuilder<ICanvasBuilderFacade> Add(BlockElementAction element)
        {
            this.elementsObject.Add(element.Build());
            this.AddActionFromBlockElement(element);
            return this;
        }

        public IContentBuilder<ICanvasBuilderFacade> Add(IEnumerable<BlockElementAction> elements)
        {
            // Materialized once because the sequence is read twice, first to build the elements
            // and then to collect their actions.
            var blockElementActions = elements.ToList();
            this.elementsObject.AddRange(blockElementActions.Select(x => x.Build()));
            foreach (var blockElementAction in blockElementActions)
            {
                this.AddActionFromBlockElement(blockElementAction);
            }

            return this;
        }

        /// <summary>
        /// Key returned by the renderer's Create, passed to ReadCanvas in Create to load the
        /// rendered image.
        /// </summary>
        private string guid;
        public override ICanvasBuilderFacade Build()
        {
            var canvasToImageBuilder = new CanvasToImageBuilder(this.CanvasObject.PdfBuilder, this.elementsObject);
            canvasToImageBuilder.Create();
            this.size = canvasToImageBuilder.GetSize()
                .Scale(1f / Conversion.PointToMillimeterFloat);
            this.guid = canvasToImageBuilder.Create();
            return this.CanvasObject.CanvasBuilder;
        }
        private void AddActionFromBlockElement(BlockElementAction blockElement)
        {
            // Overwrites Action, so when several BlockElementAction values are added only the last
            // one's action remains.
            this.Action = blockElement.Action.Cast<CanvasBlockBuilder>(this);
        }

        public override PdfPoint LeftLowerCorner()
        {
            // An invalid block reports a point far out at +1e9 on both axes instead of throwing;
            // RightTopCorner reports the mirror point at -1e9.
            if (!this.IsValid())
            {
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            // Anchor and size are scaled in place for the calculation and scaled back by 1/scale
            // below, and DeepCopy keeps the in-place Add from moving the anchor's stored point.
            // Example: anchor (10,20), size (4,2), scale 2, Top and Center gives (20,40) plus
            // (-4,-4), so (16,36).
            this.anchor.Scale(this.scale);
            this.size.Scale(this.scale);
            var leftLowerCorner = this.anchor.GetLocation()
                .DeepCopy()
                .Add(this.OffsetAlignment());
            this.anchor.Scale(1 / this.scale);
            this.size.Scale(1 / this.scale);
            return leftLowerCorner;
        }

        public override PdfPoint RightTopCorner()
        {
            if (!this.IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }
            // Adds a scaled copy of size so the stored size stays untouched; in the example above
            // the right-top corner is (16,36) plus (8,4), so (24,40).
            return this.LeftLowerCorner()
                .Add(this.size.DeepCopy().Scale(this.scale));
        }

        public override bool IsValid()
        {
            // Valid only once the anchor has been set and the size passes the IsAnyZero check;
            // anchor comes from Construct, so this needs Construct to have run.
            if (!this.anchor.IsSet)
            {
                return false;
            }

            if (this.size.IsAnyZero())
            {
                return false;
            }

            return true;
        }


        public override void Create()
        {
            var layerService = this.CanvasObject.GetLayerService();
            // The image is drawn between BeginLayer and EndLayer, so it lands on this object's
            // layer.
            layerService.BeginLayer(this.GetLayerName());
            // The pending scale is baked into anchor and size and reset to 1, so the
            // LeftLowerCorner call below and any later corner query do not apply it a second time.
            this.anchor.Scale(this.scale);
            this.size.Scale(this.scale);
            this.scale = 1;
            var offset = this.anchor.CanvasObject.CanvasBuilder.Offset;
            // The corner is multiplied by Conversion.PointToMillimeter and shifted by the canvas
            // builder's Offset to get the drawing position.
            var lowerLeftCorner = this.LeftLowerCorner()
                .Scale(Conversion.PointToMillimeter)
                .Subtract(offset.X, offset.Y);
            var blockElementAction = this.CanvasObject.PdfBuilder
                .Add.Images().ImageFromStream()
                    .ReadCanvas(this.guid)
                    .Width(this.size.GetX())
                    .Height(this.size.GetY())
                    .Build();
            // The image is sized from the raw size, while the target rectangle uses a copy
            // converted by Conversion.PointToMillimeter; working on the copy leaves size
            // unchanged.
            var temp = this.size.DeepCopy().Scale(Conversion.PointToMillimeter);
            var rectangle = new Rectangle((float)lowerLeftCorner.GetX(), (float)lowerLeftCorner.GetY(),
                (float)temp.GetX(), (float)temp.GetY());
            var canvas = new iText.Layout.Canvas(layerService.GetPdfCanvas(), rectangle);
            canvas.Add(blockElementAction.Build());
            layerService.EndLayer();
        }

        private PdfPoint OffsetAlignment()
        {
            // Shift from the anchor to the lower-left corner: Top subtracts the full height,
            // Middle half of it and Bottom nothing, then each jumps to the horizontal switch,
            // where Right subtracts the full width, Center half of it and Left nothing. Example:
            // size (40,10) with Middle and Right gives (-40,-5).
            var vec = new PdfPoint(0, 0);
            switch (this.verticalAlignment)
            {
                case FluentPDF.Enum.VerticalAlignment.Top:
                    vec.Add(new PdfPoint(0, -this.size.GetY()));
                    goto case FluentPDF.Enum.VerticalAlignment.Bottom;
                case FluentPDF.Enum.VerticalAlignment.Middle:
                    vec.Add(new PdfPoint(0, -this.size.GetY() * 0.5));
                    goto case FluentPDF.Enum.VerticalAlignment.Bottom;
                case FluentPDF.Enum.VerticalAlignment.Bottom:
                    switch (this.horizontalAlignment)
                    {
                        case FluentPDF.Enum.HorizontalAlignment.Center:
                            vec.Add(new PdfPoint(-this.size.GetX() / 2.0, 0));
                            goto case FluentPDF.Enum.HorizontalAlignment.Left;
                        case FluentPDF.Enum.HorizontalAlignment.Right:
                            vec.Add(new PdfPoint(-this.size.GetX(), 0));
                            goto case FluentPDF.Enum.HorizontalAlignment.Left;
                        case FluentPDF.Enum.HorizontalAlignment.Left:
                            return vec;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.CanvasBlockBuilder;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            this.SetBuilder(this, canvasObject);
            // The anchor exists only from here on, so insertion-point, validity and corner calls
            // need Construct to have run.
            this.anchor = new PointBuilder<IContentToolTipBuilder<ICanvasBuilderFacade>>(this, canvasObject);
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> VerticalAlignment(
            VerticalAlignment verticalAlignmentBlockElements)
        {
            this.verticalAlignment = verticalAlignmentBlockElements;
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> HorizontalAlignment(
            HorizontalAlignment horizontalAlignmentBlockElements)
        {
            this.horizontalAlignment = horizontalAlignmentBlockElements;
            return this;
        }

        public IContentToolTipBuilder<ICanvasBuilderFacade> InsertionPoint(double x, double y)
        {
            return this.anchor.InsertionPoint(x, y);
        }

        public IRelativeToName<IContentToolTipBuilder<ICanvasBuilderFacade>> InsertionPoint()
        {
            return this.anchor;
        }

        public override void ScaleEverything(double scalingFactor)
        {
            this.ScaleEverythingExceptFontSize(scalingFactor);
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            this.scale = scalingFactor;
            // The canvas object's origin offset is scaled right away, while anchor and size wait
            // for a corner query or Create.
            this.CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
        }
    }
}
