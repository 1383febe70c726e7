using FluentPDF.Common;

namespace FluentPDF.Chart.Layout
{
    /// <summary>
    /// Interface for the Peak leader color
    /// </summary>
    public interface IPeakLeaderColor<out T> : IFluentInterface
    {
        /// <summary>
        /// Use color of the graph
        /// </summary>
        /// <param name="useGraphColor">true = use the graph color</param>
        /// <returns>settings</returns>
        T UseGraphColor(bool useGraphColor);
    }
}
