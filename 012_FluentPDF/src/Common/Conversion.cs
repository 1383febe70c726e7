/*
 * Static helpers that turn the library's own enums into iText colours, alignments and font sizes,
 * and that convert between colour formats and measure text. Most mappings are plain switches that
 * throw ArgumentOutOfRangeException for unmapped values; Color returns null instead. GetTextSize
 * measures text with the Regular font loaded by Fonts, so AddFontsToDocument must run before any
 * text is measured. The point-to-millimetre factor at the end is shared by the size helpers and by
 * other callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Colors;
using iText.Layout.Properties;
using FluentPDF.ColorScheme;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.Style;
using FontSize = FluentPDF.Enum.FontSize;
using LocationRectangle = FluentPDF.Enum.LocationRectangle;
using TextAlignment = iText.Layout.Properties.TextAlignment;
using VerticalAlignment = FluentPDF.Enum.VerticalAlignment;

namespace FluentPDF.Common
{
    internal static class Conversion
    {
        /// <summary>
        /// This static field has no initializer here, so it holds null until it is assigned.
        /// Because it is static, every caller in the process shares the one value.
        /// </summary>
        internal static LastPageCanvasLayerIndexCounter LastPageCanvasLayerIndexCounter;

        /// <summary>
        /// Integer channels are 0–255, and DeviceRgb stores them as 0–1 floats. None and any value
        /// missing from the switch fall to default and return null.
        /// </summary>
        internal static DeviceRgb Color(FluentPDF.Enum.Color color)
        {
            switch (color)
            {
                case FluentPDF.Enum.Color.Black: return new DeviceRgb(0, 0, 0);
                case FluentPDF.Enum.Color.White: return new DeviceRgb(255, 255, 255);
                case FluentPDF.Enum.Color.PribeDex: return new DeviceRgb(1, 73, 131);
                case FluentPDF.Enum.Color.ToolTipBackground: return new DeviceRgb(250, 250, 215);
                case FluentPDF.Enum.Color.Red: return new DeviceRgb(255, 0, 0);
                case FluentPDF.Enum.Color.Green: return new DeviceRgb(0, 192, 0);
                case FluentPDF.Enum.Color.Blue: return new DeviceRgb(91, 155, 213);
                case FluentPDF.Enum.Color.Cyan: return new DeviceRgb(142, 170, 219);
                case FluentPDF.Enum.Color.Magenta: return new DeviceRgb(242, 26, 170);
                case FluentPDF.Enum.Color.Yellow: return new DeviceRgb(255, 255, 0);
                case FluentPDF.Enum.Color.Gray: return new DeviceRgb(166, 166, 166);
                case FluentPDF.Enum.Color.DarkGray: return new DeviceRgb(128, 128, 128);
                case FluentPDF.Enum.Color.LightGray: return new DeviceRgb(191, 191, 191);
                case FluentPDF.Enum.Color.Brown: return new DeviceRgb(237, 125, 49);
                case FluentPDF.Enum.Color.Lime: return new DeviceRgb(173, 235, 61);
                case FluentPDF.Enum.Color.Olive: return new DeviceRgb(156, 167, 13);
                case FluentPDF.Enum.Color.Orange: return new DeviceRgb(228, 142, 28);
                case FluentPDF.Enum.Color.Pink: return new DeviceRgb(252, 140, 167);
                case FluentPDF.Enum.Color.Purple: return new DeviceRgb(142, 28, 228);
                case FluentPDF.Enum.Color.Teal: return new DeviceRgb(67, 107, 221);
                case FluentPDF.Enum.Color.Violet: return new DeviceRgb(196, 72, 246);
                case FluentPDF.Enum.Color.BlueSteel: return new DeviceRgb(76, 89, 111);
                case FluentPDF.Enum.Color.DarkGreen: return new DeviceRgb(0, 50, 33);
                case FluentPDF.Enum.Color.DarkBlue: return new DeviceRgb(0, 0, 139);

                default:
                    return null;
            }
        }

        /// <summary>
        /// None gives an empty string. Every other colour goes through Color and is written as six
        /// uppercase hex digits without a leading '#'.
        /// </summary>
        internal static string ColorToHEX(FluentPDF.Enum.Color color)
        {
            if (color == FluentPDF.Enum.Color.None)
            {
                return "";
            }

            var rgb = Color(color).GetColorValue();
            // This multiplies each 0–1 channel back to 0–255 and rounds it. For example, Blue (91,
            // 155, 213) becomes "5B9BD5".
            var rgbList = rgb.Select(x => Convert.ToInt32(x * 255)).ToList();
            return $"{rgbList[0]:X2}{rgbList[1]:X2}{rgbList[2]:X2}";
        }

        /// <summary>
        /// This is the DeviceRgb counterpart of ColorToHEX. A null colour gives an empty string,
        /// and any other colour gives six uppercase hex digits with no '#'.
        /// </summary>
        internal static string RGBToHEX(this DeviceRgb deviceRgb)
        {
            if (deviceRgb == null)
            {
                return "";
            }
            var rgb = deviceRgb.GetColorValue();
            var rgbList = rgb.Select(x => Convert.ToInt32(x * 255)).ToList();
            return $"{rgbList[0]:X2}{rgbList[1]:X2}{rgbList[2]:X2}";
        }

        /// <summary>
        /// Accepts "RRGGBB" with or without a leading '#'. Any '#' is stripped wherever it appears,
        /// not only at the start.
        /// </summary>
        internal static DeviceRgb HEXToRGB(this string hex)
        {
            hex = hex.Replace("#", "");
            // A string longer than seven characters after stripping loses its first two
            // characters, so a leading byte such as alpha is dropped. For example, "#FF0A0B0C"
            // becomes "0A0B0C", which gives r=10, g=11, b=12. Strings shorter than six characters
            // make Substring throw.
            if (7 < hex.Length)
            {
                hex = hex.Remove(0,2);
            }

            int r = Convert.ToInt32(hex.Substring(0, 2), 16);
            int g = Convert.ToInt32(hex.Substring(2, 2), 16);
            int b = Convert.ToInt32(hex.Substring(4, 2), 16);

            return new DeviceRgb(r, g, b);
        }

        /// <summary>
        /// Works on the 0–1 channels and returns hue in degrees (0–360) with saturation and
        /// lightness in percent (0–100). For example, pure red (1, 0, 0) gives HSL(0, 100, 50).
        /// </summary>
        internal static HslColor RBGToHSL(this DeviceRgb deviceRgb)
        {
            double r = deviceRgb.GetColorValue()[0];
            double g = deviceRgb.GetColorValue()[1];
            double b = deviceRgb.GetColorValue()[2];

            double max = Math.Max(Math.Max(r, g), b);
            double min = Math.Min(Math.Min(r, g), b);
            // Both branches below assign a new value to h, so this starting value is never
            // returned.
            double h = (max + min) / 2.0;
            double s;
            double l = (max + min) / 2.0;
            if (max.Equals(min))
            {
                h = s = 0; // achromatic
            }
            else
            {
                var d = max - min;
                // When lightness is above one half, the denominator 2−max−min keeps saturation
                // within 0–1. For example, (1, 0.5, 0.5) gives l=0.75 and d=0.5, so s=0.5/0.5=1.
                s = l > 0.5 ? d / (2.0 - max - min) : d / (max + min);
                if (max.Equals(r))
                {
                    // Adding 6 when g<b keeps this sector in the range 0–6. For example, (1, 0,
                    // 0.5) gives −0.5+6=5.5, then 5.5/6 ≈ 0.917, which is about 330°.
                    h = (g - b) / d + (g < b ? 6 : 0);
                }
                else if (max.Equals(g))
                {
                    h = (b - r) / d + 2.0;
                }
                else  if (max.Equals(b))
                {
                    h = (r - g) / d + 4.0;
                }

                // Dividing by 6 scales the sector value to 0–1 before it is converted to degrees
                // below.
                h /= 6;
            }

            return new HslColor(h * 360, s * 100, l * 100);
        }

        /// <summary>
        /// Maps each named size to a point size from 8 to 28. The enum members differ only by
        /// letter case (tiny/Tiny, large/Large/LARGE, huge/Huge), so they are separate values with
        /// separate sizes.
        /// </summary>
        internal static float FontSize(FontSize fontSize)
        {
            switch (fontSize)
            {
                case FluentPDF.Enum.FontSize.tiny: return 8f;
                case FluentPDF.Enum.FontSize.Tiny: return 9f;
                case FluentPDF.Enum.FontSize.Scriptsize: return 10f;
                case FluentPDF.Enum.FontSize.Footnotesize: return 11f;
                case FluentPDF.Enum.FontSize.Normalsize: return 12f;
                case FluentPDF.Enum.FontSize.large: return 14f;
                case FluentPDF.Enum.FontSize.Large: return 17f;
                case FluentPDF.Enum.FontSize.LARGE: return 20f;
                case FluentPDF.Enum.FontSize.huge: return 24f;
                case FluentPDF.Enum.FontSize.Huge: return 28f;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fontSize), fontSize, null);
            }
        }

        /// <summary>
        /// A one-to-one mapping onto iText's text alignment. Any other value throws.
        /// </summary>
        internal static TextAlignment TextAlignment(FluentPDF.Enum.HorizontalAlignment textAlignment)
        {
             switch (textAlignment)
             {
                 case FluentPDF.Enum.HorizontalAlignment.Left: return iText.Layout.Properties.TextAlignment.LEFT;
                 case FluentPDF.Enum.HorizontalAlignment.Center: return iText.Layout.Properties.TextAlignment.CENTER;
                 case FluentPDF.Enum.HorizontalAlignment.Right: return iText.Layout.Properties.TextAlignment.RIGHT;
                 default:
                     throw new ArgumentOutOfRangeException(nameof(textAlignment), textAlignment, null);
             }
        }

        /// <summary>
        /// Left and Center each have their own column. Any other horizontal value, not only Right,
        /// falls through to the right-hand rectangles below.
        /// </summary>
        internal static LocationRectangle GetLocationRectangle(FluentPDF.Enum.HorizontalAlignment horizontalAlignment,
            VerticalAlignment verticalAlignment)
        {
            if (horizontalAlignment == FluentPDF.Enum.HorizontalAlignment.Left)
            {
                switch (verticalAlignment)
                {
                    case FluentPDF.Enum.VerticalAlignment.Top: return LocationRectangle.LeftTop;
                    case FluentPDF.Enum.VerticalAlignment.Middle: return LocationRectangle.LeftMiddle;
                    case FluentPDF.Enum.VerticalAlignment.Bottom: return LocationRectangle.LeftBottom;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
                }
            }

            if (horizontalAlignment == FluentPDF.Enum.HorizontalAlignment.Center)
            {
                switch (verticalAlignment)
                {
                    case FluentPDF.Enum.VerticalAlignment.Top: return LocationRectangle.CenterTop;
                    case FluentPDF.Enum.VerticalAlignment.Middle: return LocationRectangle.Center;
                    case FluentPDF.Enum.VerticalAlignment.Bottom: return LocationRectangle.CenterBottom;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
                }
            }

            switch (verticalAlignment)
            {
                case FluentPDF.Enum.VerticalAlignment.Top: return LocationRectangle.RightTop;
                case FluentPDF.Enum.VerticalAlignment.Middle: return LocationRectangle.RightMiddle;
                case FluentPDF.Enum.VerticalAlignment.Bottom: return LocationRectangle.RightBottom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
            }
        }

        /// <summary>
        /// A one-to-one mapping onto iText's block horizontal alignment. Unknown values throw.
        /// </summary>
        internal static iText.Layout.Properties.HorizontalAlignment HorizontalAlignment(
            FluentPDF.Enum.HorizontalAlignment horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case FluentPDF.Enum.HorizontalAlignment.Left: return iText.Layout.Properties.HorizontalAlignment.LEFT;
                case FluentPDF.Enum.HorizontalAlignment.Center: return iText.Layout.Properties.HorizontalAlignment.CENTER;
                case FluentPDF.Enum.HorizontalAlignment.Right: return iText.Layout.Properties.HorizontalAlignment.RIGHT;
                default:
                    throw new ArgumentOutOfRangeException(nameof(horizontalAlignment), horizontalAlignment, null);
            }
        }

        /// <summary>
        /// A one-to-one mapping onto iText's vertical alignment. Unknown values throw.
        /// </summary>
        internal static iText.Layout.Properties.VerticalAlignment VerticalAlignment(
            FluentPDF.Enum.VerticalAlignment verticalAlignment)
        {
            switch (verticalAlignment)
            {
                case FluentPDF.Enum.VerticalAlignment.Top: return iText.Layout.Properties.VerticalAlignment.TOP;
                case FluentPDF.Enum.VerticalAlignment.Middle: return iText.Layout.Properties.VerticalAlignment.MIDDLE;
                case FluentPDF.Enum.VerticalAlignment.Bottom: return iText.Layout.Properties.VerticalAlignment.BOTTOM;
                default:
                    throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
            }
        }

        /// <summary>
        /// Heading styles get smaller from Chapter (Huge, 28) down to Sub6Section (Footnotesize,
        /// 11). The two deepest levels use the PribeDex enum colour instead of black.
        /// </summary>
        internal static TextStyle SectionStyle(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Chapter:
                    return new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.Huge, true, false);
                case SectionType.Section:
                    return new TextStyle(FluentPDF.Enum.Color.Black,  FluentPDF.Enum.FontSize.huge, true, false);
                case SectionType.SubSection:
                    return new TextStyle(FluentPDF.Enum.Color.Black, FluentPDF.Enum.FontSize.LARGE, false, false);
                case SectionType.Sub2Section:
                    return new TextStyle(FluentPDF.Enum.Color.Black,  FluentPDF.Enum.FontSize.Large, false, false);
                case SectionType.Sub3Section:
                    return new TextStyle(FluentPDF.Enum.Color.Black,  FluentPDF.Enum.FontSize.large, true, false);
                case SectionType.Sub4Section:
                    return new TextStyle(FluentPDF.Enum.Color. Black,FluentPDF.Enum.FontSize.Normalsize, true, false);
                case SectionType.Sub5Section:
                    return new TextStyle(FluentPDF.Enum.Color.PribeDex, FluentPDF.Enum.FontSize.Normalsize, false, false);
                case SectionType.Sub6Section:
                    // This case is the only one that passes a fifth constructor argument.
                    return new TextStyle(FluentPDF.Enum.Color.PribeDex, FluentPDF.Enum.FontSize.Footnotesize, false, true, true);
                
                default:
                    throw new ArgumentOutOfRangeException(nameof(SectionType), sectionType, null);
            }
        }

        // Width, length
        internal static List<double> GetPaperSize(PaperSize paperSize)
        {
            // Sizes are ISO A-series millimetres with the width first and the length second, in
            // portrait. For example, A4 is {210, 297}.
            switch (paperSize)
            {
                case PaperSize.A10:
                    return new List<double>() {26, 37};
                case PaperSize.A9:
                    return new List<double>() {37, 52};
                case PaperSize.A8:
                    return new List<double>() {52, 74};
                case PaperSize.A7:
                    return new List<double>() {74, 105};
                case PaperSize.A6:
                    return new List<double>() {105, 148};
                case PaperSize.A5:
                    return new List<double>() {148, 210};
                case PaperSize.A4:
                    return new List<double>() {210, 297};
                case PaperSize.A3:
                    return new List<double>() {297, 420};
                case PaperSize.A2:
                    return new List<double>() {420, 594};
                case PaperSize.A1:
                    return new List<double>() {594, 841};
                case PaperSize.A0:
                    return new List<double>() {841, 1189};
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Width is the widest line and height comes from the line count, both in points.
        /// </summary>
        internal static PdfPoint GetTextSize(this string textString, float fontSize, double lineSpace = 1.5)
        {
            // Splitting on both Environment.NewLine and "\n" handles either line ending. A
            // trailing newline produces an extra empty line.
            var textSeparationList = textString.Split(new[] {Environment.NewLine, "\n"}, StringSplitOptions.None);
            // Prepend(0f) means Max always has at least one element and never returns a negative
            // width.
            var width = textSeparationList.Select(text => GetTextWidth(text, fontSize))
                .Prepend(0f).Max();
            // The height uses the line count minus one, but never less than one. With fontSize 12
            // and lineSpace 1.5, three lines give 2·12·1.5=36, while one or two lines both give
            // 18.
            var height = Math.Max(textSeparationList.Length - 1, 1) * fontSize * lineSpace;

            return new PdfPoint(width, height);
        }

        /// <summary>
        /// Dividing by points-per-millimetre converts points to millimetres. For example, 36 pt /
        /// 2.8346 ≈ 12.7 mm.
        /// </summary>
        internal static PdfPoint GetTextSizeInMM(this string textString, float fontSize, double lineSpace = 1.5) =>
            GetTextSize(textString, fontSize, lineSpace).Scale(1 / PointToMillimeter);
        
        private static float GetTextWidth(string textString, float fontSize) =>
            Fonts.Regular.GetWidth(textString, fontSize);

        /// <summary>
        /// 72 points per inch divided by 25.4 mm per inch gives about 2.8346 points per millimetre,
        /// despite the field's name.
        /// </summary>
        internal static double PointToMillimeter = 72d / 25.4;
        /// <summary>
        /// This initializer reads PointToMillimeter. Static initializers run in textual order, so
        /// it must stay below that field.
        /// </summary>
        internal static float PointToMillimeterFloat = (float) PointToMillimeter;
    }
}
