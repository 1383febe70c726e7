/*
 * Generic fluent step that takes a name and returns the next builder type.
 */
namespace FluentPDF.Common
{
    public interface INameBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Name(string name);
    }
}
