/*
 * Sets the fill from a Color, a hex string, or a colour-scheme chain that returns to this builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common.Style
{
    public interface IFillBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Fill(Color color);
        TBuilder Fill(string hexColor);

        ColorScheme.ColorSchemeBuilder.IColorSchemeValueBuilder<TBuilder> FillColorScheme();
    }

    /// <summary>
    /// In this variant the scheme chain takes a name, then a value.
    /// </summary>
    public interface IFillColorScheme<out TBuilder> : IFluentInterface
    {
        INameBuilder<IValueBuilder<TBuilder>> FillColorScheme();
    }
}
