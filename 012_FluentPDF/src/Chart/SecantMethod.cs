/*
 * Numerical searches over chart functions. DerivedSecantMethod runs the secant method on the first
 * derivative to find where the slope is zero, and OriginalSecantMethod finds where f reaches a
 * target Y. GetPeaksFromFunction cuts a range into slices and runs the derivative search on each
 * one to find the highest and lowest interior turning points. Both searches return NaN when they
 * do not converge within maxSteps.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Mathematical;

namespace FluentPDF.Chart
{
    internal sealed class SecantMethod
    {
        /// <summary>
        /// Example with f(x)=x², x0=1 and x1=2: the central differences give slopes 2 and 4, so xN
        /// = 2 - 1/2·4 = 0. The slope there is within tolerance, so 0 is returned; the tolerance
        /// also serves as the difference step.
        /// </summary>
        public static double DerivedSecantMethod(double x0, double x1, Func<double, double> f, double tolerance = 1E-6,
            int maxSteps = 100)
        {
            if (x1 - x0 == 0)
            {
                throw new DivideByZeroException(
                    "the two points provided for the secant method, are so similar, that I cannot determine a slope, or the slope is vertical");
            }

            var fx0 = (f(x0 + tolerance) - f(x0 - tolerance)) / (tolerance * 2);
            var fx1 = (f(x1 + tolerance) - f(x1 - tolerance)) / (tolerance * 2);
            var xN = x1 - (x1 - x0) / (fx1 - fx0) * fx1;

            for (var i = 0; i < maxSteps; i++)
            {
                x0 = x1;
                fx0 = fx1;
                x1 = xN;
                fx1 = FunctionCalculator.FirstDerivative(f, x1, tolerance);
                if (Math.Abs(fx1) <= tolerance)
                {
                    return x1;
                }

                xN = x1 - (x1 - x0) / (fx1 - fx0) * fx1;
            }

            return double.NaN;
        }

        /// <summary>
        /// Example with f(x)=2x, target 4, x0=0 and x1=1: xN = 1 + 1/2·(4-2) = 2. The check inside
        /// the loop tests fx0, the value at the previous iterate, so the second pass sees f(2)=4
        /// and returns 2.
        /// </summary>
        public static double OriginalSecantMethod(double x0, double x1, Func<double, double> f, double tolerance = 1E-8,
            int maxSteps = 100, double yIntersectionValue = 0)
        {
            if (x1 - x0 == 0)
            {
                throw new DivideByZeroException(
                    "the two points provided for the secant method, are so similar, that I cannot determine a slope, or the slope is vertical");
            }

            var fx0 = f(x0);
            var fx1 = f(x1);
            if (Math.Abs(fx0 - yIntersectionValue) <= tolerance)
            {
                return x0;
            }

            if (Math.Abs(fx1 - yIntersectionValue) <= tolerance)
            {
                return x1;
            }

            var xN = x1 + (x1 - x0) / (fx1 - fx0) * (yIntersectionValue - fx1);

            for (var i = 0; i < maxSteps; i++)
            {
                x0 = x1;
                fx0 = fx1;
                x1 = xN;
                fx1 = f(xN);
                if (Math.Abs(fx0 - yIntersectionValue) <= tolerance)
                {
                    return x1;
                }

                xN = x1 + (x1 - x0) / (fx1 - fx0) * (yIntersectionValue - fx1);
            }

            return double.NaN;
        }

        /// <summary>
        /// An interior turning point is kept only if it rises above both end values or falls below
        /// both. On [-1,1] with f(x)=-x², both ends give -1 and the search finds 0 with value 0, so
        /// the result is {(0,0), null}. Equal startX and endX give a zero step, and the secant call
        /// then throws.
        /// </summary>
        public static PdfPoint[] GetPeaksFromFunction(double startX, double endX, Func<double, double> f,
            int divisions = 10)
        {
            var x0 = Math.Min(startX, endX);
            var x1 = Math.Max(startX, endX);
            var step = (x1 - x0) / divisions;

            var minVal = f(x0);
            var maxVal = f(x1);

            if (double.IsNaN(minVal))
            {
                minVal = maxVal;
            }

            if (double.IsNaN(maxVal))
            {
                maxVal = minVal;
            }

            var minima = Math.Min(minVal, maxVal);
            var maxima = Math.Max(minVal, maxVal);
            PdfPoint maximaPoint = null;
            PdfPoint minimaPoint = null;
            for (var i = 0; i <= divisions; i++)
            {
                var start = x0 + step * i;
                var end = start + step;
                var peakX = DerivedSecantMethod(start, end, f);

                // Skips NaN results and points at or outside the range, including those from the
                // last slice, which reaches one step past x1.
                if (!(peakX > x0) || !(peakX < x1)) continue;
                var peakY = f(peakX);

                if (peakY > maxima)
                {
                    maxima = peakY;
                    maximaPoint = new PdfPoint(peakX, peakY);
                }
                else if (peakY < minima)
                {
                    minima = peakY;
                    minimaPoint = new PdfPoint(peakX, peakY);
                }
            }

            return new[] {maximaPoint, minimaPoint};
        }
    }
}
