using FluentPDF.Common;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    /// <summary>
    /// Interface to define the color scheme
    /// </summary>
    public interface IColorSchemeBuilderFacade
    {
        /// <summary>
        /// Generate a new ColorScheme
        /// </summary>
        /// <returns>Color scheme builder </returns>
        INameBuilder<IColorBuilder<ISchemeValueBuilder>> NewColorScheme();

        /// <summary>
        /// Generate a default ColorScheme
        /// </summary>
        /// <returns>Number of max colors</returns>
        INameBuilder<IMaxGradientColors<IMaxColors>> DefaultColorScheme();
    }
}
