/*
 * Fluent step that assigns an integer z-index and returns the builder.
 */
namespace FluentPDF.Common
{
    public interface IZindex<out TBuilder> : IFluentInterface
    {
        TBuilder SetZIndex(int zIndex);
    }
}
