using FluentPDF.Common.Placement;

namespace FluentPDF.Canvas.Shape
{
    /// <summary>
    /// Where a new canvas sits on the page: a point relative to the page and the corner of the
    /// canvas placed on it, or the current position of the page.
    /// </summary>
    public interface ICanvasNewPosition : IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade>,
        IRelativeTo<ICanvasBuilderFacade>
    {
    }
}
