/*
 * Computes the population standard deviation of a sequence of doubles, dividing by the count n
 * rather than n − 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods
{
    using Math = System.Math;
    public static class DoubleListExtensionMethods
    {
        public static double StandardDeviation(this IEnumerable<double> values)
        {
            // The input is materialised once, so the average, the count and the loop all see the
            // same values. An empty sequence makes Average throw. For example, {2, 4} gives an
            // average of 3 and a sum of squares of 2, so the result is √(2/2) = 1.
            var enumerable = values.ToList();
            var avg = enumerable.Average();
            var numberOfValues = enumerable.Count;

            var sumOfSquares = 0.0;
            foreach (var value in enumerable)
            {
                sumOfSquares += Math.Pow(value - avg, 2);
            }

            return Math.Sqrt((sumOfSquares) / numberOfValues);
        }
    }
}
