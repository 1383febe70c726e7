/*
 * Cell options chained on TBuilder: lines, alignment, margin, padding, height, background and
 * actions, with IBuilder returning to the table builder.
 */
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Common.Size;
using FluentPDF.Table.Column;
using iText.Layout.Element;

namespace FluentPDF.Table.Cell
{
    public interface ICellToBuilder<out TBuilder> : IColumnLineBuilder<TBuilder>, IFluentInterface , ITextAlignmentBuilder<TBuilder>, IVerticalAlignmentBuilder<TBuilder> , IMargin<TBuilder> , IPadding<TBuilder> , IActionBuilder<TBuilder> ,
        IBuilder<ITableBuilder>, IHeightBuilder<TBuilder>, IBackgroundColorBuilder<TBuilder>
    {
        TBuilder ColumnSpan(int columnSpan);

        TBuilder RowSpan(int rowSpan);

        /// <summary>
        /// Replaces the value written to the Excel export with text, a number or a two-dimensional
        /// text array.
        /// </summary>
        TBuilder OverwriteValueInExcelExport(string excelValue);
        TBuilder OverwriteValueInExcelExport(double excelValue);
        TBuilder OverwriteValueInExcelExport(string[,] excelValue);
    }
}
