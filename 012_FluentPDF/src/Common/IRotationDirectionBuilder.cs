/*
 * Fluent step that picks clockwise or counter-clockwise direction and returns the builder.
 */
namespace FluentPDF.Common
{
    public interface IRotationDirectionBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder ClockWise();

        TBuilder CounterClockWise();
    }
}
