/*
 * Fluent step that assigns a name string and then returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface INameBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetName(string name);
    }
}
