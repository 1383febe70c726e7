/*
 * Sets a color from the Color enum or a hex string.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public interface IColorBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Color(Color color);

        TBuilder Color(string hexColor);
    }
}
