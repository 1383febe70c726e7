/*
 * Fluent step that sets opacity and returns the builder.
 */
namespace FluentPDF.Common.Style
{
    public interface IOpacityBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Opacity(double opacity);
    }
}
