using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Curve
{
    /// <summary>
    /// Interface for point 1, first point of the Bezier Curve 
    /// </summary>
    public interface IBezierPoint1Builder<out T>
    {
        /// <summary>
        /// Absolute position
        /// </summary>
        /// <param name="x">x-Coordinate</param>
        /// <param name="y">y-Coordinate</param>
        /// <returns>BezierPoint2Builder</returns>
        T Point1(double x, double y);

        /// <summary>
        /// Relative position
        /// </summary>
        /// <returns>setting for the relative command</returns>
        IRelativeToName<T> Point1();
    }
}
