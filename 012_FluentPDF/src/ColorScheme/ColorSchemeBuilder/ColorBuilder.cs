/*
 * Holds one color choice for a canvas object and turns it into an iText DeviceRgb when asked. The
 * choice is either a hex color (set directly or converted from a Color) or a named color scheme
 * plus a value. Name and Value form a two-step chain: Value records the number, registers it with
 * the scheme and returns the outer builder. GetColor uses the scheme when its name is registered,
 * falls back to the hex color, and returns null when neither is set.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    public class ColorBuilder<TBuilder> : IColorSchemeValueBuilder<TBuilder>
    {
        private readonly TBuilder builder;
        private readonly CanvasObject canvasObject;
        private string colorSchemeName;
        private double colorSchemeValue;
        private string hexColor;
        /// <summary>
        /// Starts at 1, fully opaque, until SetOpacity is called.
        /// </summary>
        private double opacity = 1;

        internal ColorBuilder(TBuilder builder, CanvasObject canvasObject)
        {
            this.builder = builder;
            this.canvasObject = canvasObject;
        }

        public iText.Kernel.Colors.DeviceRgb GetColor()
        {
            // A registered scheme takes priority over hexColor; an unknown scheme name falls
            // through to the hex color.
            if (colorSchemeName != null && canvasObject.CanvasBuilder.ColorSchemes.ContainsKey(colorSchemeName))
                return Conversion.HEXToRGB(
                    canvasObject.CanvasBuilder.ColorSchemes[colorSchemeName].GetHexColor(colorSchemeValue));
            if (!string.IsNullOrEmpty(hexColor))
                return Conversion.HEXToRGB(hexColor);

            return null;
        }

        public double GetOpacity()
        {
            return opacity;
        }

        public void SetHEXColor(string color)
        {
            hexColor = color;
        }

        public void SetColor(Color color)
        {
            hexColor = Conversion.ColorToHEX(color);
        }

        public void SetOpacity(double inputOpacity)
        {
            opacity = inputOpacity;
        }

        public IValueBuilder<TBuilder> Name(string name)
        {
            colorSchemeName = name;
            return this;
        }

        public TBuilder Value(double value)
        {
            colorSchemeValue = value;
            // The scheme is looked up by indexer without a ContainsKey check, so Name must first
            // have been given the name of a registered scheme.
            canvasObject.CanvasBuilder.ColorSchemes[colorSchemeName].AddValue(value);
            return builder;
        }
    }
}
