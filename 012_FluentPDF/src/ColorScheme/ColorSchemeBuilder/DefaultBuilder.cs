/*
 * Configures a default color scheme through a fixed chain: name, then maximum gradient colors,
 * then maximum colors. Each step writes into the inherited CanvasColorScheme and returns this same
 * object typed as the next step.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.ColorScheme.ColorSchemeLegendBuilder;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    internal class DefaultBuilder : ColorSchemeBuilderBase, 
        IDefaultBuilder
    {
        public DefaultBuilder(CanvasBuilder canvasBuilder) : base(canvasBuilder)
        {
            
        }

        public IMaxGradientColors<IMaxColors> Name(string name)
        {
            CanvasColorScheme.SetName(name);
            return this;
        }

        public IMaxColors MaxGradientColors(int maxGradientColors)
        {
            CanvasColorScheme.MaxGradientColors = maxGradientColors;
            return this;
        }

        public IAddLegendBuilder MaxColors(int maxColors)
        {
            // The value is stored as given. The return type moves the chain on to adding a legend.
            CanvasColorScheme.MaxColors = maxColors;
            return this;
        }
    }
}
