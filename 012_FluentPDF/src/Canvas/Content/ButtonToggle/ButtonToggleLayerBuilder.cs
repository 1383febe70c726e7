/*
 * Configures a toggle button through a fluent chain and supplies the layer setup it draws into.
 * Construct gives the button a fresh GUID as its layer name and creates the anchor. The fluent
 * methods fill the fields of ButtonToggleLayerCreator, and SetGroup builds the visible layer and
 * its "EyeSlashed" partner, which the inherited Create later draws into. Scaling adjusts the
 * anchor, offset and sizes, and also both font sizes unless only geometry is being scaled.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Scaling;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    internal sealed class ButtonToggleLayerBuilder : ButtonToggleLayerCreator,
        IButtonToggleLayerBuilder
    {
        /// <summary>
        /// Each read wraps the same VisibleStyleObject in a new TextStyleBuilder, so settings made
        /// through it change the style used for the visible eye and text.
        /// </summary>
        public ITextStyleBuilder<IButtonBuilder> VisibleStyle =>
            new TextStyleBuilder<IButtonBuilder>(this, VisibleStyleObject);

        public ITextStyleBuilder<IButtonBuilder> HiddenStyle =>
            new TextStyleBuilder<IButtonBuilder>(this, HiddenStyleObject);


        public IWidthBuilder<IHeightBuilder<IButtonBuilder>> Icon(string imageFromStream)
        {
            ImageFromStream = imageFromStream;
            return this;
        }

        /// <summary>
        /// Renders the block element through CanvasToImageBuilder and passes the result on to Icon.
        /// </summary>
        public IWidthBuilder<IHeightBuilder<IButtonBuilder>> Icon(iText.Layout.Element.IBlockElement icon)
        {
            var builder = new CanvasToImageBuilder(CanvasObject.PdfBuilder, icon);
            Icon(builder.Create());
            return this;
        }

        public IButtonBuilder AddLayerToHide(string layerNameToHide)
        {
            LayersToHide.Add(layerNameToHide);
            return this;
        }

        public IButtonBuilder AddLayerToShowOnHide(string layerToShowOnHide)
        {
            LayersToShowOnHide.Add(layerToShowOnHide);
            return this;
        }

        public IButtonBuilder Description(string text)
        {
            ButtonDescription = text;
            return this;
        }

        /// <summary>
        /// IconSize starts at (0, 0) and Add accumulates, so one Width and one Height call give
        /// (width, height); a repeated call adds to the earlier value.
        /// </summary>
        public IHeightBuilder<IButtonBuilder> Width(double width)
        {
            IconSize.Add(width, 0);
            return this;
        }

        public IButtonBuilder Height(double height)
        {
            IconSize.Add(0, height);
            return this;
        }

        public IButtonBuilder InsertionPoint(double x, double y)
        {
            Anchor.InsertionPoint(x, y);
            return this;
        }

        public IRelativeToName<IButtonBuilder> InsertionPoint()
        {
            return Anchor;
        }

        public override void SetGroup()
        {
            CreateLayers();
        }

        public override void CreateAction()
        {
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.ButtonToggleLayerBuilder;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            SetBuilder(this, canvasObject);
            // A new GUID string becomes the layer name, so every button gets its own pair of
            // layers, which CreateLayers builds under this name.
            AddToLayer(Guid.NewGuid().ToString());
            Anchor =
                new FluentPDF.Common.PointBuilder.PointBuilder<IButtonBuilder>(this, CanvasObject);
            return this;
        }

        public override void ScaleEverything(double scalingFactor)
        {
            if (IsExcludeFromGlobalScaling()) return;

            // Font sizes are scaled after the geometry; a factor of 2 turns a size 12 style into
            // 24, which also doubles offsetFromEye when Create runs, since that gap is derived
            // from the visible font size.
            ScaleEverythingExceptFontSize(scalingFactor);
            VisibleStyleObject.Size *= (float) scalingFactor;
            HiddenStyleObject.Size *= (float) scalingFactor;
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            if (IsExcludeFromGlobalScaling()) return;
            CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            Anchor.Scale(scalingFactor);
            // Size stays null until the base class first measures the button, so it may not exist
            // yet when scaling runs.
            Size?.Scale(scalingFactor);
            IconSize.Scale(scalingFactor);
        }

        public IButtonBuilder VerticalAlignment(VerticalAlignment verticalAlignment)
        {
            VerticalAlignmentButton = verticalAlignment;
            return this;
        }

        private void CreateLayers()
        {
            // The visible layer is built only when a name is set; either way it is then looked up
            // by that name.
            if (!string.IsNullOrEmpty(GetLayerName()))
                CanvasObject.CanvasBuilder.Layer.Name(GetLayerName())
                    .HideInLayers()
                    .DoNotPrintLayer()
                    .Build();

            VisibleLayer = CanvasObject.GetLayerService().GetLayerWithName(GetLayerName());
            var layerBuilder = CanvasObject.CanvasBuilder.Layer.Name(GetLayerName() + "EyeSlashed")
                .HideInLayers()
                .DoNotPrintLayer();
            // The hidden partner sits under the same parent as the visible layer and starts hidden
            // whenever the visible one is visible, so the two begin in opposite states.
            if (VisibleLayer.GetParent() != null)
                layerBuilder.AddAsChildToLayerWithName(VisibleLayer.GetParent().GetName());
            if (VisibleLayer.IsLayerVisible())
                layerBuilder.HideInView();

            layerBuilder.Build();

            HiddenLayer = CanvasObject.GetLayerService().GetLayerWithName(GetLayerName() + "EyeSlashed");
        }
    }
}
