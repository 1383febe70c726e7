using FluentPDF.Common;
using FluentPDF.Common.Margin;

namespace FluentPDF.Canvas.OverLap
{
    /// <summary>
    /// How an object may be moved so it does not overlap the others of its group: the directions
    /// it may take, the areas it must keep in or out of, its margin and least distance.
    /// </summary>
    public interface INoOverlapBuilder<out TBuilder> : IOptimizeDirectionBuilder<INoOverlapBuilder<TBuilder>>,
        INoOverlapGroupBuilder<TBuilder>, IBuilder<TBuilder>
    {
        IMarginBuilder<INoOverlapBuilder<TBuilder>> Margin { get; }

        INoOverlapBuilder<TBuilder> MoveAlongThisDirection(PdfPoint direction);

        INoOverlapBuilder<TBuilder> SetMinimumDistance(double distance);
    }
}
