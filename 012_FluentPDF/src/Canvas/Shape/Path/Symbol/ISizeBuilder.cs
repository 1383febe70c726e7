using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    /// <summary>
    /// Interface for setting the size of the symbol
    /// </summary>
    public interface ISizeBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Symbol size
        /// </summary>
        /// <param name="size">symbol size</param>
        /// <returns>symbol builder</returns>
        TBuilder Size(double size);
    }
}
