/*
 * Exposes an action setup typed to the builder it returns to.
 */
using FluentPDF.Action;

namespace FluentPDF.Common
{
    public interface IActionBuilder<out TBuilder> : IFluentInterface
    {
        IAction<TBuilder> Action { get; }
    }
}
