using FluentPDF.Common;
using FluentPDF.Common.Size;

namespace FluentPDF.Chart.Canvas
{
    /// <summary>
    /// A chart placed on a canvas: its insertion point, then its width and height.
    /// </summary>
    public interface IChartCanvasBuilder : IInsertionPointBuilder<IWidthBuilder<IHeightBuilder<IUserChartBuilder>>>
    {
    }
}
