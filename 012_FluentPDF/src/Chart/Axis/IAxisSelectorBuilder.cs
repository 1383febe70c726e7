using FluentPDF.Common;

namespace FluentPDF.Chart.Axis
{
    /// <summary>
    /// Interface for selecting the X or Y axis
    /// </summary>
    public interface IAxisSelectorBuilder : IFluentInterface
    {
        /// <summary>
        /// To define the X axis
        /// </summary>
        /// <returns>Settings for the x axis</returns>
        IAxisBuilder X();

        /// <summary>
        /// To define the Y axis
        /// </summary>
        /// <returns>Settings for the y axis</returns>
        IAxisBuilder Y();
    }
}
