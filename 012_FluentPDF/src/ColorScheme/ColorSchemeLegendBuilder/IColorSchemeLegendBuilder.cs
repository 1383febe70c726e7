using FluentPDF.Canvas;
using FluentPDF.Common;


namespace FluentPDF.ColorScheme.ColorSchemeLegendBuilder
{
    /// <summary>
    /// Interface for the color scheme legend
    /// </summary>
    public interface IColorSchemeLegendBuilder : IDefaultBuildCanvas<IColorSchemeLegendBuilder>,
        IActionBuilder<IColorSchemeLegendBuilder>, IVerticalAlignmentBuilder<IColorSchemeLegendBuilder>,
        IHorizontalAlignmentBuilder<IColorSchemeLegendBuilder>
    {
        /// <summary>
        /// Set the color scheme legend style
        /// </summary>
        /// <returns>Setting for the legend style builder</returns>
        ILegendStyleBuilder Set();
    }
}
