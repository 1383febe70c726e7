/*
 * Sets a lower value as a double and returns the chained builder.
 */
namespace FluentPDF.Common
{
    public interface IMinimumValueBuilder<out T> : IFluentInterface
    {
        T MinimumValue(double value);
    }
}
