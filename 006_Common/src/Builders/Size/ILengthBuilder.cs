/*
 * A fluent step that sets a length and returns the next builder type.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Size;

public interface ILengthBuilder<out TBuilder> : IFluentInterface
{
    TBuilder SetLength(double length);
}
