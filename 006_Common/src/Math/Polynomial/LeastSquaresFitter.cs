/*
 * Fits polynomial coefficients of a given degree to sample points by least squares. The
 * constructor checks the inputs and allocates the (degree+1)-square normal matrix and right-hand
 * vector. Solve fills both from powers of x and hands them to the linear solver. Entry i of the
 * result is the coefficient of x^i.
 */
using Common.Math.Builders;
using Common.Math.LinearSystem;
using System;

namespace Common.Math.Polynomial {
	internal class LeastSquaresFitter : ISolver<double[]> {
		private readonly double[] x;
		private readonly double[] y;

		private readonly int degree;
		private readonly int sampleCount;

		private readonly double[,] matrixA;
		private readonly double[] vectorB;

		public LeastSquaresFitter(double[] x, double[] y, int degree) {
			if(x == null || y == null) {
				throw new ArgumentNullException("Input arrays cannot be null.");
			}

			if(x.Length != y.Length) {
				throw new ArgumentException("x and y arrays must have the same length.");
			}

			if(degree < 0) {
				throw new ArgumentOutOfRangeException("degree must be non-negative.");
			}

			this.x = x;
			this.y = y;
			this.degree = degree;

			sampleCount = x.Length;

			matrixA = new double[degree + 1, degree + 1];
			vectorB = new double[degree + 1];
		}

		public double[] Solve() {
			// Create the powers of x: powx[i, k] = x_i^k
			var xPowers = ComputeXPowers();

			// Fill normal equations: A^T A * coeffs = A^T y
			FillNormalEquations(xPowers);

			return LinearOperations
				.CreateLinearSolverBuilder()
				.WithMatrix(matrixA)
				.WithVector(vectorB)
				.Solve();
		}

		private double[,] ComputeXPowers() {
			// Columns run to 2*degree because a matrix entry sums the power row+col, which reaches
			// 2*degree at the last row and column.
			var xPowers = new double[sampleCount, (2 * degree) + 1];

			for(var i = 0; i < sampleCount; i++) {
				xPowers[i, 0] = 1.0;

				for(var k = 1; k <= 2 * degree; k++) {
					xPowers[i, k] = xPowers[i, k - 1] * x[i];
				}
			}

			return xPowers;
		}

		private void FillNormalEquations(double[,] xPowers) {
			// Fill matrixA rows
			for(var row = 0; row <= degree; row++) {
				// For each row, sum over columns for matching powers
				for(var col = row; col <= degree; col++) {
					var sum = 0.0;

					for(var k = 0; k < sampleCount; k++) {
						sum += xPowers[k, row + col];
					}

					// The matrix is symmetric, so only col >= row is summed and mirrored. Example:
					// degree 1 with x = 1, 2 gives [[2,3],[3,5]]; with degree 0 the single entry
					// is the sample count and the result is the mean of y.
					matrixA[row, col] = matrixA[col, row] = sum;
				}

				// Fill vectorB
				var rowSum = 0.0;

				for(var k = 0; k < sampleCount; k++) {
					rowSum += y[k] * xPowers[k, row];
				}

				vectorB[row] = rowSum;
			}
		}
	}
}
