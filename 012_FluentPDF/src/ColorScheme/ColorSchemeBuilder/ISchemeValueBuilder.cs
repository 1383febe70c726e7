using FluentPDF.Common;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    /// <summary>
    /// Interface for Scheme color to add the value
    /// </summary>
    public interface ISchemeValueBuilder : IFluentInterface
    {
        /// <summary>
        /// Value
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>ColorSchemeBuilder</returns>
        ISchemeColorBuilder<ISchemeValueBuilder> Value(double value);
    }
}
