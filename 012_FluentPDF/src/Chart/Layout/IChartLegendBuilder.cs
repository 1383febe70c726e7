using FluentPDF.Common;
using FluentPDF.Common.Placement;

namespace FluentPDF.Chart.Layout
{
    /// <summary>
    /// Interface for the chart legend
    /// </summary>
    public interface IChartLegendBuilder : IIsVisible<IChartLegendBuilder>, IBuilder<IUserChartBuilder>
    {
        /// <summary>
        /// Location for the chart legend
        /// </summary>
        /// <returns>Location setting</returns>
        IBoundaryPlacement<IChartLegendBuilder> Location();

        /// <summary>
        /// Setting for the font style
        /// </summary>
        /// <returns>Setting</returns>
        IFontStyleBuilder<IChartLegendBuilder> FontStyle();
    }
}
