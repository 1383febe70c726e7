/*
 * Fluent setter that writes straight into the LegendStyle of one legend. Each method changes a
 * single field and returns itself. TextStyle and TitleStyle make a new TextStyleBuilder on each
 * access, but every one of them targets the same TextStyle object. Return hands control back to
 * the legend builder.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.Text.Style;
using iText.Layout.Element;

namespace FluentPDF.ColorScheme.ColorSchemeLegendBuilder
{
    internal class LegendStyleBuilder : ILegendStyleBuilder
    {
        private readonly ColorSchemeLegendBuilder legendBuilder;
        private readonly LegendStyle legendStyle;

        public LegendStyleBuilder(LegendStyle legendStyle, ColorSchemeLegendBuilder legendBuilder)
        {
            this.legendStyle = legendStyle;
            this.legendBuilder = legendBuilder;
        }

        public ITextStyleBuilder<ILegendStyleBuilder> TextStyle => new TextStyleBuilder<ILegendStyleBuilder>(this,
            legendStyle.TextStyle);

        public ITextStyleBuilder<ILegendStyleBuilder> TitleStyle => new TextStyleBuilder<ILegendStyleBuilder>(this,
            legendStyle.TitleStyle);

        public ILegendStyleBuilder Height(double inputHeight)
        {
            // This acts only as a minimum: Create raises the height when the entries need more
            // room.
            legendStyle.Height = inputHeight;
            return this;
        }

        public ILegendStyleBuilder Width(double inputWidth)
        {
            // Sets the total legend width; the color blocks get whatever width remains after the
            // label, spacing and margins.
            legendStyle.Width = inputWidth;
            return this;
        }

        public ILegendStyleBuilder Title(string title)
        {
            // An empty string means no text title, which lets a block element title take over.
            legendStyle.Title = title;
            return this;
        }

        public ILegendStyleBuilder Title(IBlockElement blockElement)
        {
            // Used only while the text Title is empty.
            legendStyle.TitleBlockElement = blockElement;
            return this;
        }

        public ILegendStyleBuilder BorderColor(Color color)
        {
            // Colors are stored as hex strings.
            legendStyle.BorderColor = Conversion.ColorToHEX(color);
            return this;
        }

        public ILegendStyleBuilder BackgroundColor(Color color)
        {
            legendStyle.BackgroundColor = Conversion.ColorToHEX(color);
            return this;
        }

        public ILegendStyleBuilder BackgroundOpacity(double opacity)
        {
            legendStyle.BackgroundOpacity = opacity;
            return this;
        }

        public ILegendStyleBuilder Units(string inputUnit)
        {
            // The space keeps units apart from the number in labels; a value of 5 with unit "mm"
            // is shown as "5 mm".
            legendStyle.Units = " " + inputUnit;
            return this;
        }

        public ILegendStyleBuilder ColorBlocksOpacity(double opacity)
        {
            legendStyle.ColorBlockOpacity = opacity;
            return this;
        }

        public IColorSchemeLegendBuilder Return()
        {
            return legendBuilder;
        }
    }
}
