/*
 * Exposes a margin sub-builder whose setters return to the owning builder.
 */
namespace FluentPDF.Common.Margin
{
    public interface IMargin<out TBuilder> : IFluentInterface
    {
        IMarginBuilder<TBuilder> Margin { get; }
    }
}
