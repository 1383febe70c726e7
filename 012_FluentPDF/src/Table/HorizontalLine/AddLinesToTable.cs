/*
 * Top, bottom and mid lines each take one call back to the table builder, while a line between
 * takes two more steps: StartIndex leads to IEndIndexBuilder, whose EndIndex or ToLastColumn
 * closes the chain.
 */
using FluentPDF.Common;
using FluentPDF.Table.Interface;

namespace FluentPDF.Table.HorizontalLine
{
    public interface IHorizontalLineBuilder : IFluentInterface
    {
        ITableBuilder AddTopLine();
        ITableBuilder AddBottomLine();
        ITableBuilder AddMidLine();
        IStartIndexBuilder AddLineBetween();
    }

    public interface IStartIndexBuilder : IFluentInterface
    {
        IEndIndexBuilder StartIndex(int startIndex);
    }
}
