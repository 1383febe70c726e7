/*
 * Fluent step that takes a left value and returns the builder.
 */
namespace FluentPDF.Common.Placement
{
    public interface ILeftBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Left(double left);
    }
}
