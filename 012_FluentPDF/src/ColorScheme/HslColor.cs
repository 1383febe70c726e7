/*
 * Stores an immutable hue, saturation and lightness triple and orders such triples in descending
 * order: by hue first, then saturation, then lightness.
 */
using System;

namespace FluentPDF.ColorScheme
{
    internal class HslColor : IComparable
    {
        private readonly double hue;
        private readonly double lightness;
        private readonly double saturation;

        public HslColor(double hue, double saturation, double lightness)
        {
            this.hue = hue;
            this.saturation = saturation;
            this.lightness = lightness;
        }

        public int CompareTo(object obj)
        {
            // A non-HslColor argument throws InvalidCastException; a null one throws
            // NullReferenceException on the next line.
            var colorValue = (HslColor)obj;
            var hueValue = colorValue.hue;
            var saturationValue = colorValue.saturation;
            var lightnessValue = colorValue.lightness;
            // Returning −1 when this is larger puts higher values first when sorting.
            if (hue > hueValue)
                return -1;
            if (hue < hueValue)
                return 1;
            if (saturation > saturationValue)
                return -1;
            if (saturation < saturationValue)
                return 1;
            if (lightness > lightnessValue)
                return -1;
            if (lightness < lightnessValue)
                return 1;
            return 0;
        }
    }
}
