/*
 * Fluent table builder that also carries margin, padding, alignment and references; through
 * IBuilder it yields an iText IBlockElement.
 */
using FluentPDF.Table.Cell;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using iText.Layout.Element;
using FluentPDF.Action.Excel.Excel;

using FluentPDF.Enum;
using System.Text;

namespace FluentPDF.Table
{
    public interface ITableBuilder : IHorizontalLineBuilder, IFluentInterface, IMargin<ITableBuilder> , IPadding<ITableBuilder>, IBuilder<IBlockElement>, IAddHere, 
        ISetObjectReference<ITableBuilder>, IHorizontalAlignmentBuilder<ITableBuilder>, IVerticalAlignmentBuilder<ITableBuilder>, 
        IReferenceToObject<ITableBuilder>
    {
        /// <summary>
        /// These are mutable properties, unlike the fluent setters elsewhere on this interface.
        /// </summary>
        bool NoPageBreak { get; set; }
        string ReferenceName { get; set; }

        /// <summary>
        /// Text, number and StringBuilder cells share one cell builder type, while block elements
        /// use another.
        /// </summary>
        ICellToDefaultBuilder AddCell(string text);

        ICellToDefaultBuilder AddCell(double value);

        ICellToDefaultBuilder AddCell(StringBuilder stringBuilder);

        ICellToBlockElementBuilder AddCell(IBlockElement blockElement);
        ICellToBlockElementBuilder AddCell(BlockElementAction blockElement);

        /// <summary>
        /// The default of 1 skips a single cell.
        /// </summary>
        ITableBuilder SkipCells(int numberOfCellsToSkip = 1);

        ITableBuilder NewRow();

        IExcelTableExport<ITableBuilder> AddExcelExport();

        ITableBuilder DefaultTextSize(FontSize fontSize);
        /// <summary>
        /// Parameterless markers that return the table builder, so the chain continues.
        /// </summary>
        ITableBuilder HeaderComplete();
        ITableBuilder BeginFooter();
    }
}
