using FluentPDF.Common;
using FluentPDF.Common.Size;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Interface for the command "new graph"
    /// </summary>
    public interface INewGraphBuilder : IFluentInterface
    {
        /// <summary>
        /// Create a new graph
        /// </summary>
        /// <returns>Builder</returns>
        IWidthBuilder<IHeightBuilder<IUserChartBuilder>> NewGraph();
    }
}
