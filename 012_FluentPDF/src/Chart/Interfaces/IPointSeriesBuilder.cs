using FluentPDF.Chart.Graph;
using FluentPDF.Common;

namespace FluentPDF.Chart.Interfaces
{
    /// <summary>
    /// One group of point series of a max/min graph, then back to the graph.
    /// </summary>
    public interface IPointSeriesBuilder : IMaxMinGroupBuilder<IPointSeriesBuilder>, IBuilder<IMaxMinGraphBuilder>
    {
    }
}
