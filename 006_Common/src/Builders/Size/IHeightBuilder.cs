/*
 * A fluent step that takes a height and returns the caller's facade type.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Size;

public interface IHeightBuilder<out TFacade> : IFluentInterface
{
    TFacade Height(double height);
}
