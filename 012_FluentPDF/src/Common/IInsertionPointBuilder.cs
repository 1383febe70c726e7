/*
 * Sets an insertion point from absolute coordinates, or through IRelativeToName for a relative
 * one.
 */
using FluentPDF.Common;

namespace FluentPDF.Common
{
    public interface IInsertionPointBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder InsertionPoint(double x, double y);

        IRelativeToName<TBuilder> InsertionPoint();
    }
}
