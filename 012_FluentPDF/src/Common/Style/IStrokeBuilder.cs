/*
 * Sets the stroke colour from a Color, a hex string, or a colour-scheme chain that returns to this
 * builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common.Style
{
    public interface IStrokeBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Stroke(Color color);
        TBuilder Stroke(string hexColor);

        ColorScheme.ColorSchemeBuilder.IColorSchemeValueBuilder<TBuilder> StrokeColorScheme();
    }
}
