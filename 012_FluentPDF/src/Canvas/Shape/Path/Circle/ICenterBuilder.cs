using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Circle
{
    /// <summary>
    /// Interface for Center of the circle builder
    /// </summary>
    public interface ICenterBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Absolute Center position
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>circle builder</returns>
        TBuilder Center(double x, double y);

        /// <summary>
        /// Relative center position
        /// </summary>
        /// <returns>setting for a reference to possibilities</returns>
        IRelativeToName<TBuilder> Center();
    }
}
