using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Text.Regular;

namespace FluentPDF.Chart.Layout
{
    /// <summary>
    /// Interface for the title of the chart
    /// </summary>
    public interface ITitleBuilder : IAppendText<ITitleBuilder>, IBuilder<IUserChartBuilder>, IIsVisible<ITitleBuilder>
    {
        /// <summary>
        /// Define the location of the title
        /// </summary>
        /// <returns>Title location</returns>
        IBoundaryPlacement<ITitleBuilder> Location();

        /// <summary>
        /// Setting for the font style
        /// </summary>
        /// <returns>Font style</returns>
        IFontStyleBuilder<ITitleBuilder> FontStyle();
    }

}
