/*
 * Adds an object to a named no-overlap group and continues into that group's settings builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.OverLap
{
    public interface INoOverlapGroupBuilder<out TBuilder>: IFluentInterface
    {
        INoOverlapBuilder<TBuilder> AddToNoOverlapGroup(string groupName);
    }
}
