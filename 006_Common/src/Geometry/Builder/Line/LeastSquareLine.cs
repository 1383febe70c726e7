/*
 * Fits a straight 2D line to points by ordinary least squares, regressing Y on X. It averages the
 * points, takes the slope as the covariance of X and Y over the variance of X, and derives the
 * Y-intercept. The result is a Line2D from the intercept point (0, b) to the point one unit to its
 * right, (1, b + slope).
 */
using System.Collections.Generic;
using System.Linq;
using System;
namespace Common.Geometry.Builder.Line
{
    public sealed class LeastSquareLine
    {
        public static Line2D GetLine(IEnumerable<Point2D> points)
        {
            // Null entries are dropped before the mean is taken, so they do not count toward the
            // point count.
            var listOfPoints2D = points.Where(x => x != null).ToList();
            var pointMean = GetMean(listOfPoints2D);
            var slope = Slope(listOfPoints2D, pointMean);
            // Example: for (0,1), (1,3) and (2,5), the mean is (1,3). The numerator is 2 + 0 + 2 =
            // 4 and the denominator is 2, so the slope is 2 and the intercept is 3 - 2·1 = 1. The
            // line runs from (0,1) to (1,3).
            var yInterceapt = pointMean.Y - slope * pointMean.X;
            var intersectionPoint = new Point2D(0, yInterceapt);
            // GetMean relies on Add changing its receiver in place, so the intercept point is
            // copied first to keep it unchanged.
            var endPoint = intersectionPoint.DeepCopy().Add(1, slope);
            return new Line2D(intersectionPoint, endPoint);
        }

        private static double Slope(IEnumerable<Point2D> points, Point2D mean)
        {
            var numerator = 0d;
            var denominator = 0d;
            foreach (var point in points)
            {
                numerator += (point.X - mean.X) * (point.Y - mean.Y);
                denominator += System.Math.Pow(point.X - mean.X, 2);
            }

            // When every X equals the mean, the denominator is 0, so the double division gives an
            // infinite or NaN slope rather than throwing.
            return numerator / denominator;
        }

        private static Point2D GetMean(IReadOnlyCollection<Point2D> values)
        {
            var result = new Point2D(0, 0);
            foreach (var point in values)
            {
                result.Add(point);
            }
            return result.Scale(1 / (double)values.Count);
        }
    }
}
