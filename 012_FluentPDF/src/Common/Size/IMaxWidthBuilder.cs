/*
 * Fluent step that sets a maximum width, either to the cell size or to an explicit value.
 */
namespace FluentPDF.Common.Size
{
    public interface IMaxWidthBuilder<out TFacade> : IFluentInterface
    {
        TFacade MaxWidthToCellSize();
        TFacade MaxWidth(double width);
    }
}
