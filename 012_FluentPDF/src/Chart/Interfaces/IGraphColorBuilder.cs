using FluentPDF.Common;
using FluentPDF.Enum;


namespace FluentPDF.Chart.Interfaces
{
    /// <summary>
    /// Interface for setting the color of the graph
    /// </summary>
    public interface IGraphColorBuilder<out TBuilder>
    {
        /// <summary>
        /// Set the color of the graph
        /// </summary>
        /// <param name="color">Color</param>
        /// <returns>Graph builder</returns>
        TBuilder Color(Color color);

        /// <summary>
        /// Set the color of the graph
        /// </summary>
        /// <param name="hexColor">Hexadecimal color, e. g. #FFFFFF</param>
        /// <returns>Graph builder</returns>
        TBuilder Color(string hexColor);
    }
}
