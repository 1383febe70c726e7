/*
 * Sets up a canvas button, with each setting chaining back to the button builder. Icon takes a
 * block element or a stream name and then a width and height. VisibleStyle and HiddenStyle expose
 * text styles, the two layer adders record layers by name, and Build returns to the canvas facade.
 */
using FluentPDF.Common;
using FluentPDF.Common.Scaling;
using FluentPDF.Common.Size;
using FluentPDF.Text.Style;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    public interface IButtonBuilder : IBuilder<ICanvasBuilderFacade>, IFluentInterface, ILayer<IButtonBuilder>, IVerticalAlignmentBuilder<IButtonBuilder>, ISetObjectReference<IButtonBuilder>, IScalingFacade<IButtonBuilder>
    {
        IButtonBuilder Description(string text);
        IWidthBuilder<IHeightBuilder<IButtonBuilder>> Icon(IBlockElement icon);
        IWidthBuilder<IHeightBuilder<IButtonBuilder>> Icon(string imageFromStream);
        ITextStyleBuilder<IButtonBuilder> VisibleStyle { get; }
        ITextStyleBuilder<IButtonBuilder> HiddenStyle { get; }
        IButtonBuilder AddLayerToHide(string layerNameToHide);
        IButtonBuilder AddLayerToShowOnHide(string layerToShowOnHide);
    }
}
