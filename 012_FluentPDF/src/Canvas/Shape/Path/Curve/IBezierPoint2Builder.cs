using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Curve
{
    /// <summary>
    ///  Interface for setting the point 2 for the bezier curve 
    /// </summary>
    public interface IBezierPoint2Builder<out T>
    {
        /// <summary>
        /// Absolute position of the point two
        /// </summary>
        /// <param name="x">x-Coordinate</param>
        /// <param name="y">y-Coordinate</param>
        /// <returns>BezierPoint3Builder</returns>
        T Point2(double x, double y);

        /// <summary>
        /// Relative position of the point two
        /// </summary>
        /// <returns>setting for the relative command</returns>
        IRelativeToName<T> Point2();
    }
}
