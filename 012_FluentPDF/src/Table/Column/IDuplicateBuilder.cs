/*
 * Both methods take a duplicate count; one continues with IColumnAdd for more columns, the other
 * returns straight to ITableBuilder.
 */
using FluentPDF.Common;
using FluentPDF.Table.Interface;

namespace FluentPDF.Table.Column
{
    public interface IDuplicateBuilder : IFluentInterface
    {
        IColumnAdd Duplicate(int numberOfDuplicates);
        ITableBuilder DuplicateBuild(int numberOfDuplicates);
    }
}
