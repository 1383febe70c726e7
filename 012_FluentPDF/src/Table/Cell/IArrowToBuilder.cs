/*
 * Sets the arrow's end by coordinates or through the relative-reference chain.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.Cell
{
    public interface IArrowToBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder ArrowTo(double x, double y);

        IRelativeToName<TBuilder> ArrowTo();
    }
}
