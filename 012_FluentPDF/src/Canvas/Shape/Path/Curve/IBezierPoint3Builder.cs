using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Curve
{
    /// <summary>
    /// Interface for setting the point 3, end point of the Bezier Curve
    /// </summary>
    public interface IBezierPoint3Builder<out T>
    {
        /// <summary>
        /// Absolute position of the end point
        /// </summary>
        /// <param name="x">x-Coordinate</param>
        /// <param name="y">y-Coordinate</param>
        /// <returns>Return type is empty because build the curve is the last feature to set</returns>
        T Point3(double x, double y);

        /// <summary>
        /// Relative position of the end point
        /// </summary>
        /// <returns>setting for the relative command</returns>
        IRelativeToName<T> Point3();
    }
}
