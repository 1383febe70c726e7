/*
 * Turns one cubic spline piece into four points: its two end points plus inner points at one third
 * and two thirds of its x range. GetY2 and GetY1 derive the inner y values from the spline's
 * values at those positions. The constructor samples the spline, and GetControlPoints computes the
 * inner values.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Mathematical.Spline;

namespace FluentPDF.Mathematical.Converter
{
    internal sealed class SplineFunctionToBezierCurveConverter
    {
        private readonly double splineValue2;
        private readonly double splineValue1;

        private readonly double x0;
        private readonly double x1;
        private readonly double x2;
        private readonly double x3;

        private readonly double y0;
        private double y2;
        private readonly double y3;

        public SplineFunctionToBezierCurveConverter(SplineFunction splineFunction)
        {
            x0 = splineFunction.XMin;
            y0 = splineFunction.GetYAt(x0);

            x3 = splineFunction.XMax;
            y3 = splineFunction.GetYAt(x3);

            x1 = OneThird();
            x2 = TwoThird();

            splineValue1 = splineFunction.GetYAt(x1);
            splineValue2 = splineFunction.GetYAt(x2);
        }

        public IEnumerable<PdfPoint> GetControlPoints()
        {
            // y2 comes first because GetY1 reads the y2 field.
            y2 = GetY2();
            var y1 = GetY1();

            return new List<PdfPoint>
            {
                new(x0, y0), new(x1, y1), new(x2, y2),
                new(x3, y3)
            };
        }

        /// <summary>
        /// For a piece from 0 to 3 the inner x values are 1 and 2.
        /// </summary>
        private double OneThird() => ((1 / 3.0) * ((2 * x0) + x3));
        private double TwoThird() => ((1 / 3.0) * (x0 + (2 * x3)));
        private double GetY2() => ((27 * (splineValue2 - (splineValue1 / 2))) + (3 * y0) - (7.5 * y3)) / 9;
        private double GetY1() => ((splineValue1 * 27) - y3 - (8 * y0) - (6 * y2)) / 12;
    }
}
