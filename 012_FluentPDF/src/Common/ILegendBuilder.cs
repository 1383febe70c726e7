namespace FluentPDF.Common
{
    /// <summary>
    /// Interface to build a legend for an object 
    /// </summary>
    public interface ILegendBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Adds the legend to the legend builder
        /// </summary>
        TBuilder AddLegend();
    }
}
