/*
 * A text style chain reached through a facade's TextStyle property. Size, color, bold, italic and
 * underline each return the style builder, and Return hands back the builder that owned the chain.
 */
using System.Windows.Media;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.SlideShow.Interfaces;

public interface ITextStyleBuilderFacade<out TBuilder>
{
    ITextStyleBuilder<TBuilder> TextStyle { get; }
}

public interface ITextStyleBuilder<out TBuilder> :IFluentInterface
{
    ITextStyleBuilder<TBuilder> Size(double fontSize);
    ITextStyleBuilder<TBuilder> Color(Color color);
    /// <summary>
    /// Takes the color as a string, as well as the System.Windows.Media Color overload above.
    /// </summary>
    ITextStyleBuilder<TBuilder> Color(string color);
    ITextStyleBuilder<TBuilder> Bold();
    ITextStyleBuilder<TBuilder> Italic();
    ITextStyleBuilder<TBuilder> UnderLine();
    TBuilder Return();
}
