using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.Common;

namespace FluentPDF.Chart
{
    /// <summary>
    /// Interface for a created Chart Builder
    /// </summary>
    public interface IChartBuilder : IUserChartBuilder, IWidthBuilder<IHeightBuilder<IUserChartBuilder>>, IHeightBuilder<IUserChartBuilder>,
        IRelativeToPage<IRelativeTo<IUserChartBuilder>, IUserChartBuilder>, IRelativeTo<IUserChartBuilder>, IBoxPositionBuilder<IUserChartBuilder>, IColorBuilder<IUserChartBuilder>
    {
        /// <summary>
        /// Get the graph area
        /// </summary>
        /// <returns>Graph area</returns>
        Graphs GetGraphs();
    }
}
