using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Chart.Axis
{
    /// <summary>
    /// Interface for setting the Axis
    /// </summary>
    public interface IAxisBuilder : IBuilder<IUserChartBuilder>, IMinimumValueBuilder<IAxisBuilder>, 
        IMaximumValueBuilder<IAxisBuilder>, IColorBuilder<IAxisBuilder>, ILabelBuilder<IAxisBuilder>, 
        IMirrorAxisBuilder, IBoundingBox
    {
        /// <summary>
        /// Set the interval of numbers on the axis
        /// </summary>
        /// <param name="numberInterval">Number interval</param>
        /// <returns>Settings for the axis</returns>
        IAxisBuilder NumberInterval(double numberInterval);

        /// <summary>
        /// Should the grid be shown
        /// </summary>
        /// <param name="show">true or false</param>
        /// <returns>Setting for the axis</returns>
        IAxisBuilder ShowGrid(bool show);

        /// <summary>
        /// Color for the grid
        /// </summary>
        /// <param name="color">Color</param>
        /// <returns>Setting for the axis</returns>
        IAxisBuilder GridColor(Color color);

    }
}
