/*
 * Measures how far a spline strays from a reference function by sampling both at 100 x positions
 * and reducing the differences to one number. Both measures keep a running maximum, so the result
 * reflects the worst sampled point.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Mathematical.Spline;

namespace FluentPDF.Mathematical
{
    internal static class CompareCurves
    {
        /// <summary>
        /// Walks both lists in step and keeps the largest squared difference: [1, 2] against [1, 5]
        /// gives 9, and two empty lists give 0.
        /// </summary>
        public static double LeastSquare(IList<double> listOne, IList<double> listTwo)
        {
            if (listOne == null) {
                throw new Exception("First list is null");
            }

            if (listTwo == null) {
                throw new Exception("Second list is null");
            }

            if (listOne.Count != listTwo.Count) {
                throw new Exception("Not same length");
            }

            var sum = 0.0;

            for (var i = 0; i < listOne.Count; i++) {
                var differens = listOne[i] - listTwo[i];
                sum = Math.Max(sum, Math.Pow(differens, 2));
            }

            return sum;
        }

        internal static double LeastSquare(SplineFunction spline, Func<double, double> function)
        {
            if (spline == null) {
                throw new Exception("Spline null");
            }

            if (function == null) {
                throw new Exception("Function null");
            }

            // XValues(100) starts at XMin and stops one step short of XMax, so the right end is
            // not sampled.
            var maxXValues = spline.XValues(100);

            var splineValues = new List<double>();
            var functionValues = new List<double>();

            foreach (var xValue in maxXValues) {
                splineValues.Add(spline.GetYAt(xValue));
                functionValues.Add(function.Invoke(xValue));
            }

            return LeastSquare(splineValues, functionValues);
        }

        internal static double Absolute(SplineFunction spline, Func<double, double> function)
        {
            if (spline == null) {
                throw new Exception("Spline null");
            }

            if (function == null) {
                throw new Exception("Function null");
            }

            var maximumPoint = 0.0;

            var maxXValues = spline.XValues(100);

            foreach (var xValue in maxXValues) {
                // Keeps the largest absolute gap between spline and function over the samples;
                // identical curves give 0.
                maximumPoint = Math.Max(maximumPoint, Math.Abs(spline.GetYAt(xValue) - function.Invoke(xValue)));
            }

            return maximumPoint;
        }
    }
}
