/*
 * Fluent step that picks top, center or bottom alignment and then returns the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface IAlignmentBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Top();

        TBuilder Center();

        TBuilder Bottom();
    }
}
