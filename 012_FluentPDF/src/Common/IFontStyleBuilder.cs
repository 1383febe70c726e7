using FluentPDF.Enum;

namespace FluentPDF.Common
{
    /// <summary>
    /// Font colour and size; each overload returns the same builder, so calls can be chained in any
    /// order.
    /// </summary>
    public interface IFontStyleBuilder<out TBuilder>
    {
        /// <summary>
        /// Font color
        /// </summary>
        /// <param name="color">font color as instance of the "Color"-enum </param>
        /// <returns>Builder instance implementing this interface</returns>
        TBuilder Color(Color color);

        /// <summary>
        /// Font color
        /// </summary>
        /// <param name="hexColor">String with HEX-Color e.g. #ff3478</param>
        /// <returns>Builder instance implementing this interface</returns>
        TBuilder Color(string hexColor);

        /// <summary>
        /// Font size
        /// </summary>
        /// <param name="fontSize">Double, font size</param>
        /// <returns>Builder instance implementing this interface</returns>
        TBuilder FontSize(double fontSize);

        /// <summary>
        /// Font size
        /// </summary>
        /// <param name="fontSize">Font size defined with enum FontSize</param>
        /// <returns>Builder instance implementing this interface</returns>
        TBuilder FontSize(FontSize fontSize);
    }
}
