/*
 * Approximates a function over [xMin, xMax] by a chain of cubic spline pieces, each fitted through
 * four sampled points. ToSplines finds the first x where the function is finite and stores the
 * range, a tolerance and size limits in fields. It fits the first piece with FirstSpline, then
 * keeps fitting the next piece with CenterSpline from the previous piece's end until one reaches
 * past xMax. The helpers read those fields, so they depend on ToSplines setting them first, and
 * each call overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Mathematical.Spline;

namespace FluentPDF.Mathematical.Converter
{
    internal sealed class FunctionConverter
    {
        private Func<double, double> functionToConvert;
        private double xMinFunction;
        private double xMaxFunction;
        private double tolerance;
        private double minimumSplineSize;
        private double maximumSplineSize;

        public IEnumerable<SplineFunction> ToSplines(Func<double, double> function, double xMin, double xMax)
        {
            functionToConvert = function;
            // Scans in steps of one ten-millionth of the range, for example 1e-6 for [0, 10]; if
            // no finite value turns up, the field keeps the value it already had.
            var checkPointSplit = (xMax - xMin) / 10000000;

            for (var xMinFunction = xMin; xMinFunction < xMax; xMinFunction += checkPointSplit) {
                var functionValue = function.Invoke(xMinFunction);

                if (!double.IsNaN(functionValue) && !double.IsInfinity(functionValue)) {
                    this.xMinFunction = xMinFunction;
                    break;
                }
            }

            xMaxFunction = xMax;

            var result = new List<SplineFunction>();

            tolerance = MaximumDelta();
            // Pieces are not shrunk below a hundredth of the usable range: 0.1 for [0, 10].
            minimumSplineSize = Math.Abs((xMaxFunction - xMinFunction) / 100);
            var firstSpline = FirstSpline();

            while (true) {
                maximumSplineSize = firstSpline.GetXLength() * 1.5;
                result.Add(firstSpline);

                if (xMax < firstSpline.XMax) {
                    break;
                }

                // The next fit aims 5 percent of the range past xMax: for [0, 10] the end point is
                // 10.5, and if the last piece ended at 4 the middle point is 7.25.
                var endPoint = xMax + (Math.Abs(xMax - xMin) * 0.05);
                var middlePoint = (endPoint + firstSpline.XMax) / 2;

                // The first two points repeat the accepted piece's end values, so the middle
                // segment of the new interpolation starts where that piece ends.
                var points = new List<PdfPoint>
                {
                    firstSpline.GetPoint(firstSpline.XMin), 
                    firstSpline.GetPoint(firstSpline.XMax),
                    new(middlePoint, functionToConvert.Invoke(middlePoint)),
                    new(endPoint, functionToConvert.Invoke(endPoint))
                };

                firstSpline = CenterSpline(points);
            }

            var lastSpline = result.Last();
            // The last piece is clipped to end exactly at xMax and dropped if that leaves it with
            // negative length.
            lastSpline.XMax = xMax;

            if (lastSpline.XMax < lastSpline.XMin) {
                result.RemoveAt(result.Count - 1);
            }

            return result;
        }

        private double MaximumDelta()
        {
            const double splitSegments = 100;
            var splitSize = (xMaxFunction - xMinFunction) / splitSegments;

            //By testing this the max delta appears to ({max y - min y} * 0.001)

            var minimumPoint = double.MaxValue;
            var maximumPoint = double.MinValue;

            //Find min and max point    
            for (var i = 0; i < splitSegments; i++) {
                var newX = xMinFunction + (splitSize * i);

                minimumPoint = Math.Min(minimumPoint, functionToConvert.Invoke(newX));
                maximumPoint = Math.Max(maximumPoint, functionToConvert.Invoke(newX));
            }

            // One thousandth of the sampled spread: values from -2 to 3 give a tolerance of 0.005.
            return (maximumPoint - minimumPoint) * Math.Pow(10, -3);
        }

        private SplineFunction FirstSpline()
        {
            var first = true;
            var repeat = true;
            SplineFunction splineFunction = null;

            var pointsForSpline = GetPointsBetween(xMinFunction, xMaxFunction);

            while (repeat) //Lets get the first spline            
            {
                if (!first) {
                    // Retries resample the first of the previous round's three segments, so the
                    // range shrinks to a third each time: [0, 9], then [0, 3], then [0, 1].
                    pointsForSpline = GetPointsBetween(splineFunction.XMin, splineFunction.XMax);
                }

                var cubicSplineInterpolation =
                    new CubicSplineInterpolation(new SplinePoints(pointsForSpline), SplineCondition.NotAKnot);

                splineFunction = cubicSplineInterpolation.GetSplineFunctions().First();

                var delta = CompareCurves.LeastSquare(splineFunction, functionToConvert);

                // Stops once the fit is within tolerance or the piece reaches the minimum size.
                repeat = tolerance < delta && minimumSplineSize < splineFunction.GetXLength();

                first = false;
            }

            return splineFunction;
        }

        private SplineFunction CenterSpline(IList<PdfPoint> points)
        {
            var first = true;
            var repeat = true;
            SplineFunction function = null;

            while (repeat) {
                if (!first) {
                    // The old middle point becomes the end point and a new middle is taken halfway
                    // from the piece's start: start 4 and middle 7.25 give 5.625.
                    var centerX = new PdfLineSegment(points[1], points[2]).GetCenter().X;
                    points[3] = points[2];
                    points[2] = new PdfPoint(centerX, functionToConvert.Invoke(centerX));
                }

                var cubicSplineInterpolation = new CubicSplineInterpolation(new SplinePoints(points), SplineCondition.NotAKnot);

                function = cubicSplineInterpolation.GetSplineFunctions().ToList()[1];

                var leastSquare = CompareCurves.Absolute(function, functionToConvert);

                repeat = (tolerance < leastSquare || 0.001 < function.AbsolutePercentDifferenceDerivativeAtEndPoints(functionToConvert)) &&
                         (minimumSplineSize < function.GetXLength() || maximumSplineSize < function.GetXLength());

                first = false;
            }

            return function;
        }

        public List<PdfPoint> GetPointsBetween(double xMin, double xMax)
        {
            // Example: [0, 3] gives samples at x = 0, 1, 2, 3.
            var oneThird = ((1 / 3.0) * ((2 * xMin) + xMax));
            var twoThird = ((1 / 3.0) * (xMin + (2 * xMax)));

            return new List<PdfPoint>
            {
                new(xMin, functionToConvert.Invoke(xMin)),
                new(oneThird, functionToConvert.Invoke(oneThird)),
                new(twoThird, functionToConvert.Invoke(twoThird)),
                new(xMax, functionToConvert.Invoke(xMax))
            };
        }
    }
}
