/*
 * Holds one cubic piece y = a + b·x + c·x² + d·x³ on [XMin, XMax], with the coefficients applied
 * to x itself, not to an offset from XMin. It evaluates values and slopes, samples x positions and
 * compares end slopes with another function. It also hands itself to
 * SplineFunctionToBezierCurveConverter for drawing points.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Mathematical.Converter;

namespace FluentPDF.Mathematical.Spline
{
    internal sealed class SplineFunction
    {
        public double a { get; set; }
        public double b { get; set; }
        public double c { get; set; }
        public double d { get; set; }

        public double XMin { get; set; }
        public double XMax { get; set; }

        public double GetYAt(double x) => a + (b * x) + (c * Math.Pow(x, 2)) + (d * Math.Pow(x, 3));

        public double FirstDerivativeMin() => FirstDerivative(XMin);

        /// <summary>
        /// Relative slope mismatch at each end against FunctionCalculator's numeric slope, divided
        /// by 100 times that slope's size; the larger end wins. Function slope 2 against spline
        /// slope 2.1 gives 0.1 / 200 = 0.0005.
        /// </summary>
        public double AbsolutePercentDifferenceDerivativeAtEndPoints(Func<double, double> function)
        {
            var maximumPoint = 0.0;

            var operationDerivativeMin = FunctionCalculator.FirstDerivative(function, XMin);
            var operationDerivativeMax = FunctionCalculator.FirstDerivative(function, XMax);

            maximumPoint
                = Math.Max(Math.Abs(operationDerivativeMin - FirstDerivativeMin()) / Math.Abs(operationDerivativeMin * 100), maximumPoint);

            maximumPoint
                = Math.Max(Math.Abs(operationDerivativeMax - FirstDerivativeMax()) / Math.Abs(operationDerivativeMax * 100), maximumPoint);

            return maximumPoint;
        }

        public double FirstDerivativeMax() => FirstDerivative(XMax);

        public double FirstDerivative(double x) => b + (2 * c * x) + (3 * d * Math.Pow(x, 2));

        public IEnumerable<PdfPoint> ConvertToBezierControlPoints()
        {
            var converter = new SplineFunctionToBezierCurveConverter(this);

            return converter.GetControlPoints();
        }

        /// <summary>
        /// Evenly spaced from XMin, excluding XMax: [0, 1] with 4 splits gives 0, 0.25, 0.5, 0.75.
        /// </summary>
        public List<double> XValues(int numberOfSplits)
        {
            var result = new List<double>();
            var seperation = GetXLength() / numberOfSplits;

            for (var i = 0; i < numberOfSplits; i++) {
                result.Add(XMin + (seperation * i));
            }

            return result;
        }

        public PdfPoint GetPoint(double x) => new(x, GetYAt(x));

        public double GetXLength() => XMax - XMin;
    }
}
