/*
 * Fluent step that sets a multi-leading value and returns the caller's builder type.
 */
namespace FluentPDF.Common
{
    public interface IMultiLeadingBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetMultiLeading(double multiLeading);
    }
}
