/*
 * Sets the start anchor of the arrow line as a LocationRectangle and returns the builder.
 */
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Table.Cell
{
    public interface IArrowLocationBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder ArrowLineStartLocation(LocationRectangle location);
    }
}
