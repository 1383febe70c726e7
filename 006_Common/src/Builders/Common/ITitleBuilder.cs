/*
 * Fluent builder step that sets a title and returns the next step.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    public interface ITitleBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetTitle(string title);
    }
}
