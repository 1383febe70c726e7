/*
 * Fluent step that sets a height excluding margin and returns the facade type.
 */
namespace FluentPDF.Common.Size
{
    public interface IHeightExcludingMarginBuilder<out TFacade> : IFluentInterface
    {
        TFacade HeightExcludingMargin(double height);
    }
}
