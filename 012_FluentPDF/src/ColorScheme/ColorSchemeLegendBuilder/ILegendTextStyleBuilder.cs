using FluentPDF.Text.Style;

namespace FluentPDF.ColorScheme.ColorSchemeLegendBuilder
{
    /// <summary>
    /// Interface for the text styles of the legend
    /// </summary>
    public interface ILegendTextStyleBuilder<out T>
    {
        /// <summary>
        /// Style of the legend title
        /// </summary>
        ITextStyleBuilder<T> TitleStyle { get; }

        /// <summary>
        /// Style of the legend text
        /// </summary>
        ITextStyleBuilder<T> TextStyle { get; }
    }
}
