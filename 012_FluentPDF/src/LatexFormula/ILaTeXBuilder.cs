using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Style;
using iText.Layout.Element;

namespace FluentPDF.LatexFormula
{
    /// <summary>
    /// Builds to a BlockElementAction, in the same way as images.
    /// </summary>
    public interface ILaTeXBuilder : IColorBuilder<ILaTeXBuilder>, IFluentInterface, 
        IFontSize<ILaTeXBuilder>, IActionBuilder<ILaTeXBuilder>, IReferenceThisObject<ILaTeXBuilder>,IBuilder<BlockElementAction>, IAddHere
    {
        /// <summary>
        /// Find the text width and the text height formula. Recommended to first set the color to black,
        /// and then complete this operation and then set the color, otherwise this operation is completed with the
        /// previous set color.
        /// </summary>
        PdfPoint GetTextSize();


    }
}
