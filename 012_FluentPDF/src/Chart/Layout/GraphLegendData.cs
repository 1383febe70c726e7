using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Chart.Layout
{


    /// <summary>
    /// Data needed to create a legend.
    /// </summary>
    internal sealed class GraphLegendData
    {
        /// <summary>
        /// Style for the legend line.
        /// </summary>
        internal LineStyle LineStyle { get; set; }

        /// <summary>
        /// Width of the legend line.
        /// </summary>
        internal double LineWidth { get; set; }

        /// <summary>
        /// Color of legend line.
        /// </summary>
        internal iText.Kernel.Colors.DeviceRgb Color { get; set; }

        /// <summary>
        /// Opacity off the legend line.
        /// </summary>
        internal double Opacity { get; set; }

        /// <summary>
        /// Label of legend entry.
        /// </summary>
        internal TextStringBuilder<Chart.Graph.IGraphPointBuilder> Label { get; set; }
    }
}
