using FluentPDF.Canvas.Shape.Path.Symbol;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Style;


namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Interface for the Graph
    /// </summary>
    public interface IGraphBuilder : IBuilder<IUserChartBuilder>, IGraphStyle, ILineStyleBuilder<IGraphBuilder>, ILineWidthBuilder<IGraphBuilder>,
        IGraphColorBuilder<IGraphBuilder>, IOpacityBuilder<IGraphBuilder>, ISizeBuilder<IGraphBuilder>, ILabelBuilder<IGraphBuilder>,
        IIsVisible<IGraphBuilder>
    {
        /// <summary>
        /// Set MultiLeader for the points of the graph with the highest and the lowest value
        /// </summary>
        /// <returns>Color</returns>
        IPeakLeaderColor<IGraphBuilder> ShowPeaksLeader(bool show);

        /// <summary>
        /// Set MultiLeader for the points of the graph with the highest value
        /// </summary>
        /// <returns>Color</returns>
        IPeakLeaderColor<IGraphBuilder> ShowMaxPeakLeader(bool show);

        /// <summary>
        /// Set MultiLeader for the points of the graph with the lowest value
        /// </summary>
        /// <returns>Color</returns>
        IPeakLeaderColor<IGraphBuilder> ShowMinPeakLeader(bool show);
    }
}
