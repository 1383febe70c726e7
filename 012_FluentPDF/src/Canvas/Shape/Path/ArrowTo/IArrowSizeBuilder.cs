using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.ArrowTo
{
    /// <summary>
    /// Interface for setting arrow size
    /// </summary>
    public interface IArrowSizeBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Arrow head has default size
        /// </summary>
        /// <returns>PdfBuilderFacade</returns>
        TBuilder DefaultArrowSize();

        /// <summary>
        /// Set size for arrow head
        /// </summary>
        /// <param name="size">Arrow size</param>
        /// <returns>PdfBuilderFacade</returns>
        TBuilder SetArrowSize(double size);
    }
}
