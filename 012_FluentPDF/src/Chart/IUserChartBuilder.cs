using FluentPDF.Action.Excel.Excel;
using FluentPDF.Chart.Axis;
using FluentPDF.Chart.Canvas;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Chart
{
    /// <summary>
    /// Interface for a chart Builder
    /// </summary>
    public interface IUserChartBuilder : ISetObjectReference<IUserChartBuilder>, IHorizontalAlignmentBuilder<IUserChartBuilder>,
        IVerticalAlignmentBuilder<IUserChartBuilder>, ILayer<IUserChartBuilder>
    {
        /// <summary>
        /// Block for Excel Table Export
        /// </summary>
        /// <returns>Excel table export</returns>
        IExcelTableExport<IUserChartBuilder> AddExcelExport();

        /// <summary>
        /// Define an axis
        /// </summary>
        /// <returns>Axis</returns>
        IAxisSelectorBuilder Axis();

        /// <summary>
        /// Set the graph position
        /// </summary>
        /// <returns>Graph position</returns>
        IRelativeToPage<IRelativeTo<IUserChartBuilder>, IUserChartBuilder> SetGraphPosition();

        /// <summary>
        /// Set the alignment object 
        /// </summary>
        /// <param name="alignment">Alignment</param>
        /// <returns>SetLayout</returns>
        IUserChartBuilder SetAlignmentObject(ChartAlignment alignment);

        /// <summary>
        /// Add a new point graph
        /// </summary>
        /// <returns>Point</returns>
        IPointBuilder AddPointGraph();

        /// <summary>
        /// Add a new function graph
        /// </summary>
        /// <returns>Function</returns>
        IFunctionBuilder AddFunctionGraph();

        /// <summary>
        /// Add a new max min graph
        /// </summary>
        /// <returns>MaxMin</returns>
        IMaxMinBuilder AddMaxMinGraph();

        /// <summary>
        /// Set the chart title
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>Title</returns>
        ITitleBuilder Title(string text);

        /// <summary>
        /// Set the legend
        /// </summary>
        /// <returns>Legend</returns>
        IChartLegendBuilder Legend();

        /// <summary>
        /// Set the background color
        /// </summary>
        /// <param name="color">Color</param>
        /// <returns>BackgroundColor</returns>
        IUserChartBuilder BackgroundColor(Color color);

        /// <summary>
        /// Show the peak graphs
        /// </summary>
        /// <param name="show">Show = true</param>
        /// <returns>Graph color</returns>
        IColorBuilder<IUserChartBuilder> ShowPeakGraphs(bool show);
        /// <summary>
        /// Same as ShowPeakGraphs, but only for the maximum peak.
        /// </summary>
        IColorBuilder<IUserChartBuilder> ShowMaxPeakGraph(bool show);
        /// <summary>
        /// Same as ShowPeakGraphs, but only for the minimum peak.
        /// </summary>
        IColorBuilder<IUserChartBuilder> ShowMinPeakGraph(bool show);

        /// <summary>
        /// Build the Canvas into the Document
        /// </summary>
        new IPdfBuilder Build();
    }
}
