/*
 * Declares queries on a line load between two points of type T: end values and points, resultants,
 * values at or near a point, and constancy checks. T must be Point2D or a subtype.
 */
using Domain.Interfaces;
using Common.Geometry;
using Common.Interfaces;

namespace Domain.Models.Dimension.Loads.LineLoad
{
    public interface ILineLoad<T> : IForce, IAverage where T : Point2D
    {
        bool IsForceConstant();
        bool IsForceConstant(int decimals);
        double GetStartValue();
        double GetEndValue();
        T GetStartPoint();
        T GetEndPoint();
        double GetResultant();
        double GetResultantAbsolute();
        double GetLoadAtPoint(T point);
        /// <summary>
        /// As in GetResultantBetweenPoints, the tolerance is passed as an int count of decimals.
        /// </summary>
        double GetLoadAtPoint(T point, int decimalTolerance);
        double GetLoadClosestToPoint(T point);

        /// <summary>
        ///     Line load integrated between two points on the same line
        /// </summary>
        double GetResultantBetweenPoints(T point1, T point2, int decimalTolerance);


        T GetResultantLocation();
    }
}
