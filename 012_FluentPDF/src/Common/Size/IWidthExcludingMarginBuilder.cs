/*
 * Fluent step that sets a width excluding margin and returns the facade type.
 */
namespace FluentPDF.Common.Size
{
    public interface IWidthExcludingMarginBuilder<out TFacade> : IFluentInterface
    {
        TFacade WidthExcludingMargin(double width);
    }
}
