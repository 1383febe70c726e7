/*
 * Represents one color stop: a numeric value with red, green and blue channels stored as floats on
 * a 0–255 scale. GetColor returns the stop's own color when the requested value matches either
 * stop. Otherwise it interpolates each channel linearly between this stop and another one.
 */
using System;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.ColorScheme
{
    public class ColorValue
    {
        private readonly float blue;
        private readonly float green;
        private readonly float red;
        internal readonly double Value;

        /// <summary>
        /// GetColor divides these channels by 255, so they are read on a 0–255 scale.
        /// </summary>
        public ColorValue(double value, float red, float green, float blue)
        {
            Value = value;
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        public ColorValue(string hexColor, double value)
        {
            Value = value;
            // HEXToRGB gives 0–1 components, which are scaled to 0–255. Convert.ToInt32 rounds
            // halves to even, so 0.5 × 255 = 127.5 becomes 128.
            var rgbColor = Conversion.HEXToRGB(hexColor).GetColorValue().Select(x => Convert.ToInt32(x * 255)).ToList();
            red = rgbColor[0];
            green = rgbColor[1];
            blue = rgbColor[2];
        }

        public ColorValue(Color color, double value)
        {
            Value = value;
            var rgbColor = Conversion.HEXToRGB(Conversion.ColorToHEX(color)).GetColorValue().Select(x => Convert.ToInt32(x * 255))
                .ToList();
            red = rgbColor[0];
            green = rgbColor[1];
            blue = rgbColor[2];
        }

        public iText.Kernel.Colors.DeviceRgb GetColor(ColorValue colorValue, double value)
        {
            // Matching either stop's value returns this color. That also covers two stops with
            // equal values, where interpolation would divide by zero.
            if (Value.Equals(value) || Value.Equals(colorValue.Value))
                return new iText.Kernel.Colors.DeviceRgb(red / 255f, green / 255f, blue / 255f);
            // When value lies between the two stops, the lower and upper stops are picked so the
            // division below uses the span between them. For this stop at 0 with red 255, another
            // at 10 with red 0, and value 5: red = 255 + (0 − 255) × 5 / 10 = 127.5, which becomes
            // 0.5 after dividing by 255.
            var lowerValue = colorValue.Value < value ? colorValue : this;
            var upperValue = colorValue.Value >= value ? colorValue : this;
            var newRed = InterpolationValue(lowerValue.Value, lowerValue.red, upperValue.Value, upperValue.red, value) /
                         255;
            var newGreen = InterpolationValue(lowerValue.Value, lowerValue.green, upperValue.Value, upperValue.green, value) /
                           255;
            var newBlue = InterpolationValue(lowerValue.Value, lowerValue.blue, upperValue.Value, upperValue.blue, value) /
                          255;
            return new iText.Kernel.Colors.DeviceRgb(newRed, newGreen, newBlue);
        }

        private float InterpolationValue(double x1, double y1, double x2, double y2, double x)
        {
            // This is straight-line interpolation; an x outside [x1, x2] extrapolates past the end
            // values.
            return (float)(y1 + (y2 - y1) * (x - x1) / (x2 - x1));
        }
    }
}
