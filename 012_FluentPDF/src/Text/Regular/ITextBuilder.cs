/*
 * Declares three Text overloads, taking nothing, a string or a number, and each returns TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Text.Regular
{
    public interface ITextBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Text();

        TBuilder Text(string text);

        TBuilder Text(double value);
    }
}
