/*
 * Fluent step that takes an x and y offset and returns the next builder.
 */
namespace FluentPDF.Common
{
    public interface IOffsetBuilder<out T>
    {
        T Offset(double x, double y);
    }
}
