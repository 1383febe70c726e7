/*
 * Parameterless fluent flag step: calling EvenOdd returns the same builder type.
 */
namespace FluentPDF.Common.Style
{
    public interface IEvenOddBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder EvenOdd();
    }
}
