using FluentPDF.Common;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    /// <summary>
    ///  Interface for the maximal number of gradient colors
    /// </summary>
    public interface IMaxGradientColors<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Set the maximum number of gradient colors
        /// </summary>
        /// <param name="maxGradientColors">Number of maximal gradient colors</param>
        /// <returns>Max color</returns>
        TBuilder MaxGradientColors(int maxGradientColors);
    }
}
