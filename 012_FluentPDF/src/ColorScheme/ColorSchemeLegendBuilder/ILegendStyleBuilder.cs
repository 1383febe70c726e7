using FluentPDF.Common.Size;
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Layout.Element;

namespace FluentPDF.ColorScheme.ColorSchemeLegendBuilder
{
    /// <summary>
    /// Interface for the legend style
    /// </summary>
    public interface ILegendStyleBuilder : IHeightBuilder<ILegendStyleBuilder>, IWidthBuilder<ILegendStyleBuilder>,
        ILegendTextStyleBuilder<ILegendStyleBuilder>
    {
        /// <summary>
        /// Define the title of the legend
        /// </summary>
        /// <param name="title">Title string</param>
        /// <returns>Setting</returns>
        ILegendStyleBuilder Title(string title);

        /// <summary>
        /// Define the title of the legend
        /// </summary>
        /// <param name="blockElement">Block for the title</param>
        /// <returns>Setting</returns>
        ILegendStyleBuilder Title(IBlockElement blockElement);

        /// <summary>
        /// Set the legend background border color
        /// </summary>
        /// <param name="color">Background border color</param>
        /// <returns>Setting</returns>
        ILegendStyleBuilder BorderColor(Color color);

        /// <summary>
        /// Set the background color
        /// </summary>
        /// <param name="color">Background color</param>
        /// <returns>Settings</returns>
        ILegendStyleBuilder BackgroundColor(Color color);

        /// <summary>
        /// Set the background opacity
        /// </summary>
        /// <param name="opacity">Opacity of the background</param>
        ILegendStyleBuilder BackgroundOpacity(double opacity);

        /// <summary>
        /// Set the units
        /// </summary>
        /// <param name="unit">Unit for the legend</param>
        /// <returns>Settings</returns>
        ILegendStyleBuilder Units(string unit);

        /// <summary>
        /// Set the color block opacity
        /// </summary>
        /// <param name="opacity">color block opacity</param>
        /// <returns>Settings</returns>
        ILegendStyleBuilder ColorBlocksOpacity(double opacity);

        /// <summary>
        /// Return to color scheme legend builder
        /// </summary>
        /// <returns>Return to this builder</returns>
        IColorSchemeLegendBuilder Return();
    }
}
