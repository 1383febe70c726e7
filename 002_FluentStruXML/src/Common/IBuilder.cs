/*
 * Fluent step whose Build call returns the builder type given as TBuilder.
 */
namespace Fluent.StruXML.Common
{
    public interface IBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Build();
    }
}
