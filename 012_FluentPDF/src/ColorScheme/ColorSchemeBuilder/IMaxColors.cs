using FluentPDF.Common;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    /// <summary>
    /// Interface for the maximal number of colors
    /// </summary>
    public interface IMaxColors : IFluentInterface
    {
        /// <summary>
        /// Set the maximum number of colors
        /// </summary>
        /// <param name="maxColors">Number of maximal colors</param>
        /// <returns>Legend</returns>
        IAddLegendBuilder MaxColors(int maxColors);
    }
}
