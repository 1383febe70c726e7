/*
 * Sets an explicit or default arrow size and returns the calling builder.
 */
namespace FluentPDF.Common
{
    public interface IArrowHeadSizeBuilder<out TBuilder>
    {
        TBuilder SetArrowSize(double arrowSize);

        TBuilder SetDefaultArrowSize();
    }
}
