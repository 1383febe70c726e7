using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    /// <summary>
    ///  Interface for setting the symbol, svg path data are used in this command
    /// </summary>
    public interface ISymbolBuilder<out TBuilder> : ICenterBuilder<ISizeBuilder<IPathBuilder>>, IFluentInterface,
        ISizeBuilder<IPathBuilder>
    {
        /// <summary>
        /// Symbol circle
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder Circle();

        /// <summary>
        /// Symbol diamond
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder Diamond();

        /// <summary>
        /// Symbol plus
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder Plus();

        /// <summary>
        /// Symbol square
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder Square();

        /// <summary>
        /// Symbol star
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder Star();

        /// <summary>
        /// Symbol triangle
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder Triangle();

        /// <summary>
        /// Symbol triangle down
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder TriangleDown();

        /// <summary>
        /// Symbol cross
        /// </summary>
        /// <returns>center builder</returns>
        TBuilder Cross();
    }
}
