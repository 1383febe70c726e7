namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// A cell holding a ready-made block element (image, paragraph, inner table).
    /// </summary>
    public interface ICellToBlockElementBuilder : ICellToBuilder<ICellToBlockElementBuilder>
    {
    }
}
