/*
 * Exposes a padding sub-builder whose setters return to the owning builder.
 */
namespace FluentPDF.Common.Padding
{
    public interface IPadding<out TBuilder> : IFluentInterface
    {
        IPaddingBuilder<TBuilder> Padding { get; }
    }
}
