/*
 * Fits a piecewise cubic through sorted points by building one linear system for all coefficients
 * and solving it with ToReducedRowEchelonForm. n points give n - 1 pieces and 4(n - 1) unknowns,
 * stored per piece as the x³, x², x and constant coefficients. The constructor fills the augmented
 * matrix in a fixed order: point equations, matching slopes, matching curvatures, then two
 * boundary rows. rowIndex serves as a shared cursor, so these steps must run in that order. After
 * reduction, the last column holds the coefficients, which are cut into SplineFunction pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Mathematical.Spline
{
    internal sealed class CubicSplineInterpolation
    {
        private readonly int solutionSize;
        private readonly List<PdfPoint> splinePoints;
        private readonly IList<double> coefficients;
        private readonly List<SplineFunction> splineFunctions;

        private double[][] array;
        private int rowIndex;

        public CubicSplineInterpolation(SplinePoints fixedPoints, SplineCondition splineCondition)
        {
            splinePoints = fixedPoints.Points;
            rowIndex = 0;

            // Example: 4 points give 3 pieces and 12 unknowns, matched by 6 point rows, 2 slope
            // rows, 2 curvature rows and 2 boundary rows.
            solutionSize = (splinePoints.Count - 1) * 4;
            InitializeArray();

            PointEquations();
            FirstDerivative();
            SecondDerivative();
            BoundaryConditions(splineCondition);

            // Solves in place; afterwards row i ends with the value of unknown i.
            ToReducedRowEchelonForm.Convert(array);

            GetSplineFunctions();

            coefficients = Coefficient();
            splineFunctions = ExtractSplineFunctions();
        }

        public IEnumerable<SplineFunction> GetSplineFunctions() => splineFunctions;

        private List<SplineFunction> ExtractSplineFunctions()
        {
            var result = new List<SplineFunction>();

            // Each block of four coefficients becomes one piece between consecutive points, with
            // the stored x³, x², x, 1 order mapping to d, c, b, a.
            for (var i = 0; i < coefficients.Count; i += 4) {
                var curve = new SplineFunction {
                    d = coefficients[i],
                    c = coefficients[i + 1],
                    b = coefficients[i + 2],
                    a = coefficients[i + 3],
                    XMin = splinePoints[i / 4].GetX(),
                    XMax = splinePoints[(i / 4) + 1].GetX()
                };

                result.Add(curve);
            }

            return result;
        }

        private IList<double> Coefficient() => array.Select(t => t.Last()).ToList();

        /// <summary>
        /// Each row has solutionSize + 1 zeroed cells, the last one for the right-hand side.
        /// </summary>
        private void InitializeArray()
        {
            array = new double[solutionSize][];
            for (var i = 0; i < solutionSize; i++) {
                var tArray = new double[solutionSize + 1];
                for (var j = 0; j < solutionSize + 1; j++) {
                    array[i] = tArray;
                }
            }
        }

        private void PointEquations()
        {
            for (var i = 0; i < splinePoints.Count - 1; i++) {
                var lowerPoint = splinePoints[i];
                var higherPoint = splinePoints[i + 1];

                // Two rows per piece force it through both of its points: d·x³ + c·x² + b·x + a =
                // y.
                array[rowIndex][i * 4] = Math.Pow(lowerPoint.GetX(), 3);
                array[rowIndex][(i * 4) + 1] = Math.Pow(lowerPoint.GetX(), 2);
                array[rowIndex][(i * 4) + 2] = lowerPoint.GetX();
                array[rowIndex][(i * 4) + 3] = 1;
                array[rowIndex][solutionSize] = lowerPoint.GetY();
                rowIndex++;

                array[rowIndex][i * 4] = Math.Pow(higherPoint.GetX(), 3);
                array[rowIndex][(i * 4) + 1] = Math.Pow(higherPoint.GetX(), 2);
                array[rowIndex][(i * 4) + 2] = higherPoint.GetX();
                array[rowIndex][(i * 4) + 3] = 1;
                array[rowIndex][solutionSize] = higherPoint.GetY();
                rowIndex++;
            }
        }

        private void FirstDerivative()
        {
            // One row per inner point makes the slopes of pieces i and i + 1 equal there; the
            // right piece's columns lie four places further on, hence offsets 4 to 6 with negated
            // terms.
            for (var i = 0; i < splinePoints.Count - 2; i++) {
                var point = splinePoints[i + 1];

                array[rowIndex][i * 4] = 3 * Math.Pow(point.GetX(), 2);
                array[rowIndex][(i * 4) + 1] = 2 * point.GetX();
                array[rowIndex][(i * 4) + 2] = 1;
                array[rowIndex][(i * 4) + 4] = -3 * Math.Pow(point.GetX(), 2);
                array[rowIndex][(i * 4) + 5] = -2 * point.GetX();
                array[rowIndex][(i * 4) + 6] = -1;

                rowIndex++;
            }
        }

        private void SecondDerivative()
        {
            // Same for curvature: 6x·d + 2c of the left piece minus that of the right piece equals
            // zero.
            for (var i = 0; i < splinePoints.Count - 2; i++) {
                var point = splinePoints[i + 1];

                array[rowIndex][i * 4] = 6 * point.GetX();
                array[rowIndex][(i * 4) + 1] = 2;
                array[rowIndex][(i * 4) + 4] = -6 * point.GetX();
                array[rowIndex][(i * 4) + 5] = -2;
                rowIndex++;
            }
        }

        private void BoundaryConditions(SplineCondition splineCondition)
        {
            switch (splineCondition) {
                case SplineCondition.Natural:
                    NaturalBoundary();
                    break;
                case SplineCondition.Quadratic:
                    QuadraticSpline();
                    break;
                case SplineCondition.NotAKnot:
                    NotAKnowBoundary();
                    break;
                case SplineCondition.Periodic:
                    PeriodicBoundary();
                    break;
                default:
                    throw new Exception("Not valid type");
            }
        }

        private void QuadraticSpline()
        {
            // Forces the x³ coefficient of the first piece and of the last piece to zero.
            array[rowIndex++][0] = 1;
            array[rowIndex++][solutionSize - 4] = 1;
        }

        private void NotAKnowBoundary()
        {
            // Makes the x³ coefficients of the first two pieces equal, and those of the last two
            // pieces equal, so it assumes at least three points.
            array[rowIndex][0] = 1;
            array[rowIndex++][4] = -1;

            array[rowIndex][solutionSize - 8] = 1;
            array[rowIndex][solutionSize - 4] = -1;
        }

        private void PeriodicBoundary()
        {
            // Ties the slope and then the curvature at the first point to those at the last point.
            array[rowIndex][0] = 3 * Math.Pow(splinePoints[0].GetX(), 2);
            array[rowIndex][1] = 2 * splinePoints[0].GetX();
            array[rowIndex][2] = 1;

            array[rowIndex][solutionSize - 4] = -3 * Math.Pow(splinePoints.Last().GetX(), 2);
            array[rowIndex][solutionSize - 4 + 1] = -2 * splinePoints.Last().GetX();
            array[rowIndex++][solutionSize - 4 + 2] = -1;

            array[rowIndex][0] = 6 * splinePoints[0].GetX();
            array[rowIndex][1] = 2;
            array[rowIndex][solutionSize - 4] = -6 * splinePoints.Last().GetX();
            array[rowIndex][solutionSize - 4 + 1] = -2;
        }

        private void NaturalBoundary()
        {
            // Sets curvature to zero at both ends, 6x·d + 2c = 0, for the first piece at its first
            // point and for the last piece at its last point.
            array[rowIndex][0] = 6 * splinePoints[0].GetX();
            array[rowIndex++][1] = 2;

            array[rowIndex][solutionSize - 4] = 6 * splinePoints.Last().GetX();
            array[rowIndex][solutionSize - 4 + 1] = 2;
        }
    }
}
