/*
 * Sets an upper value as a double and returns the chained builder.
 */
namespace FluentPDF.Common
{
    public interface IMaximumValueBuilder<out T> : IFluentInterface
    {
        T MaximumValue(double value);
    }
}
