/*
 * Build step whose covariant result returns control to an outer builder.
 */
namespace FluentPDF.Common
{
    public interface IBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Build();
    }
}
