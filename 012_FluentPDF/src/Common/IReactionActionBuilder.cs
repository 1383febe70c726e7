/*
 * Fluent step with a boolean flag that defaults to true and returns the builder.
 */
namespace FluentPDF.Common
{
    public interface IReactionActionBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder ActionEqualReaction(bool actionIsEqualToReaction = true);
    }
}
