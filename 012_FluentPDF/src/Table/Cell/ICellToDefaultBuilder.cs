using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Regular;

namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// A text cell: the common cell settings, the text itself and its colour, and how long text is
    /// fitted into the cell's width.
    /// </summary>
    public interface ICellToDefaultBuilder : ICellToBuilder<ICellToDefaultBuilder>, IAppendText<ICellToDefaultBuilder>,
        IColorBuilder<ICellToDefaultBuilder>, IReferenceThisObject<ICellToDefaultBuilder>
    {
        /// <summary>
        /// Shortens the text to the width of the columns the cell spans.
        /// </summary>
        ICellToDefaultBuilder MaxWidthToCellSize();

        /// <summary>
        /// Shortens the text to the given width.
        /// </summary>
        ICellToDefaultBuilder MaxWidth(double width);
    }
}
