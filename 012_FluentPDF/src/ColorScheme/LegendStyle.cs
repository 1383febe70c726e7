/*
 * Settings for one legend: colors as hex strings, opacities, size, title and two text styles.
 * LegendStyleBuilder writes them, and ColorSchemeLegendBuilder reads them, adjusting Height and
 * TextStyle.Size during layout.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Text.Style;
using iText.Layout.Element;

namespace FluentPDF.ColorScheme
{
    public class LegendStyle
    {
        internal string BackgroundColor = "FFFFFF";
        internal double BackgroundOpacity = 1;
        internal string BorderColor = Conversion.ColorToHEX(Color.LightGray);
        internal double ColorBlockOpacity = 1;
        /// <summary>
        /// Starts at 0; Create raises it to the height the entries need.
        /// </summary>
        internal double Height;
        /// <summary>
        /// Layout code checks against "" to decide whether a text title exists.
        /// </summary>
        internal string Title = "";
        internal IBlockElement TitleBlockElement = null;
        internal TextStyle TextStyle = new TextStyle();
        internal TextStyle TitleStyle = new TextStyle();

        internal string Units = "";
        internal double Width = 4;
    }
}
