/*
 * Begins an arrow and moves on to choosing its end point.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.Cell
{
    public interface IStartArrowBuilder<out TBuilder> : IFluentInterface
    {
        IArrowToBuilder<TBuilder> AddArrow();
    }
}
