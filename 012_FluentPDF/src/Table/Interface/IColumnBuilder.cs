using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Table.Column;

namespace FluentPDF.Table.Interface
{
    /// <summary>
    /// The column being defined: its width, text alignment and side lines; then the next column,
    /// copies of this one, or the table.
    /// </summary>
    public interface IColumnBuilder : IColumnAdd, IWidthBuilder<IColumnBuilder>, ITextAlignmentBuilder<IColumnBuilder>,
        IColumnLineBuilder<IColumnBuilder>, IDuplicateBuilder
    {
    }
}
