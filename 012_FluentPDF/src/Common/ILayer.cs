/*
 * Adds to a layer given as a string and returns the builder.
 */
namespace FluentPDF.Common
{
    public interface ILayer<out TBuilder> : IFluentInterface
    {
        TBuilder AddToLayer(string layer);
    }
}
