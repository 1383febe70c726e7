using FluentPDF.Common;

namespace FluentPDF.Canvas.Content
{
    /// <summary>
    /// Block elements placed on a canvas at an insertion point: their alignment to that point,
    /// layer, action and reference, then the elements themselves.
    /// </summary>
    public interface IContentToolTipBuilder<out TBuilder> : IContentBuilder<TBuilder>,
        IVerticalAlignmentBuilder<IContentToolTipBuilder<TBuilder>>, IHorizontalAlignmentBuilder<IContentToolTipBuilder<TBuilder>>,
        IDefaultCanvas<IContentToolTipBuilder<TBuilder>>
    {
    }

    /// <summary>
    /// The block-element content of a canvas, from its insertion point on.
    /// </summary>
    public interface ICanvasBlockBuilder : IContentToolTipBuilder<ICanvasBuilderFacade>,
        IInsertionPointBuilder<IContentToolTipBuilder<ICanvasBuilderFacade>>
    {
    }
}
