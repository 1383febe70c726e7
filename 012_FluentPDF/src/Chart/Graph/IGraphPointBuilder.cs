using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// The style of a graph; the graph kinds add their own points, functions or groups to it.
    /// </summary>
    public interface IGraphStyle : IFluentInterface
    {
    }

    /// <summary>
    /// A point graph: more points, whether lines and points show, whether its peak leaders take
    /// the graph's colour, and the graph's style.
    /// </summary>
    public interface IGraphPointBuilder : IPointBuilder, IGraphBuilder, IPeakLeaderColor<IGraphPointBuilder>
    {
    }

    /// <summary>
    /// A max/min graph: more groups of point series, and the graph's style.
    /// </summary>
    public interface IMaxMinGraphBuilder : IMaxMinBuilder, IGraphBuilder
    {
        /// <summary>
        /// Can set if the points of the envelope should be shown
        /// </summary>
        IGraphPointBuilder ShowPoints(bool showPoints);
    }
}
