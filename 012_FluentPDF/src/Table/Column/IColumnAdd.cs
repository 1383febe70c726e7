/*
 * Starts a new column by handing control to a width step, which then yields a column builder.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Table.Interface;

namespace FluentPDF.Table.Column
{
    public interface IColumnAdd : IBuilder<ITableBuilder>
    {
        IWidthBuilder<IColumnBuilder> AddColumn();

    }
}
