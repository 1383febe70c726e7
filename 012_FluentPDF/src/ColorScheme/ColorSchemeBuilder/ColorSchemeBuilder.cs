/*
 * Builds a named color scheme through a fluent chain: Name, then Color and Value calls in turn.
 * Each Value pairs the most recent color with a number and stores it as a ColorValue in the
 * CanvasColorScheme. The base class creates that scheme from the canvas builder. AddLegend creates
 * a legend builder and hands it this scheme.
 */
using FluentPDF.Canvas;
using FluentPDF.ColorScheme.ColorSchemeLegendBuilder;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    internal sealed class ColorSchemeBuilder : ColorSchemeBuilderBase, IColorSchemeBuilder
    {
        /// <summary>
        /// Holds the hex color from the latest Color call until Value uses it; it is not cleared
        /// afterwards, so repeated Value calls reuse the same color.
        /// </summary>
        private string color;

        public ColorSchemeBuilder(CanvasBuilder canvasBuilder) : base(canvasBuilder)
        {
        }

        public ISchemeColorBuilder<ISchemeValueBuilder> Name(string name)
        {
            CanvasColorScheme.SetName(name);
            return this;
        }

        public ISchemeValueBuilder Color(Color color)
        {
            this.color = Conversion.ColorToHEX(color);
            return this;
        }

        public ISchemeValueBuilder Color(string hexColor)
        {
            color = hexColor;
            return this;
        }

        public ISchemeColorBuilder<ISchemeValueBuilder> Value(double value)
        {
            // Each stop is appended in call order, which is also the order the legend draws its
            // stops.
            CanvasColorScheme.AddColorValue(new ColorValue(color, value));
            return this;
        }
    }

    internal class ColorSchemeBuilderBase : IAddLegendBuilder
    {
        private readonly CanvasBuilder canvasBuilder;
        /// <summary>
        /// Created once per builder and handed to any legend made by AddLegend.
        /// </summary>
        internal CanvasColorScheme CanvasColorScheme;

        public ColorSchemeBuilderBase(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
            CanvasColorScheme = new CanvasColorScheme(canvasBuilder);
        }

        public IInsertionPointBuilder<IColorSchemeLegendBuilder> AddLegend()
        {
            var builder = canvasBuilder.Create<ColorSchemeLegendBuilder.ColorSchemeLegendBuilder>();
            builder.CanvasColorScheme = CanvasColorScheme;
            // Every legend starts from a default LegendStyle, which the caller changes through
            // Set().
            builder.LegendStyle = new LegendStyle();
            return builder;
        }
    }
}
