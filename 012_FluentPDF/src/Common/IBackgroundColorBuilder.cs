/*
 * Sets a background color from the Color enum or a hex string.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public interface IBackgroundColorBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder BackgroundColor(Color color);

        TBuilder BackgroundColor(string hexColor);
    }
}
