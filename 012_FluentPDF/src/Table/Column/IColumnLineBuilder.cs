/*
 * Lets a builder set a column's left or right line and keep chaining on the same builder type.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.Column
{
    public interface IColumnLineBuilder<out TBuilder> : IFluentInterface
        {
            TBuilder ColumnLineLeft();
            TBuilder ColumnLineRight();
        }
}
