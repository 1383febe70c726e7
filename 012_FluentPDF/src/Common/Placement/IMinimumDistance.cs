/*
 * Fluent step that sets a minimum distance and returns the builder.
 */
namespace FluentPDF.Common.Placement
{
    public interface IMinimumDistance<out TBuilder> : IFluentInterface
    {
        TBuilder SetMinimumDistance(double distance);
    }
}
