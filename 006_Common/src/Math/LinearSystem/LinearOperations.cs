using Common.Math.LinearSystem.Builders;
using System;

namespace Common.Math.LinearSystem
{
    /// <summary>
    /// Provides various linear algebraic operations, including matrix transposition and multiplication.
    /// </summary>
    public static class LinearOperations
    {
        /// <summary>
        /// Creates an instance of <see cref="LinearSystemBuilder"/> to facilitate linear solving operations.
        /// </summary>
        /// <returns>A new instance of <see cref="LinearSystemBuilder"/>.</returns>
        public static ILinearSystemMatrixStep CreateLinearSolverBuilder()
        {
            return new LinearSystemBuilder();
        }

        /// <summary>
        /// Computes the transpose of a given 2D matrix.
        /// The transpose of matrix <c>A</c> is a matrix obtained by swapping its rows and columns.
        /// </summary>
        /// <param name="matrix">The original matrix to transpose.</param>
        /// <returns>A new 2D array representing the transposed matrix.</returns>
        public static double[,] Transpose(double[,] matrix)
        {
            int rows = matrix.GetLength(0);
            int cols = matrix.GetLength(1);
            // The result is cols by rows. Example: a 2x3 input gives a 3x2 output.
            double[,] transposed = new double[cols, rows];

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    transposed[j, i] = matrix[i, j];
                }
            }

            return transposed;
        }

        /// <summary>
        /// Multiplies a matrix by a vector, computing <c>y = A * x</c>.
        /// </summary>
        /// <param name="matrix">A 2D array representing the matrix <c>A</c>.</param>
        /// <param name="vector">A 1D array representing the vector <c>x</c>.</param>
        /// <returns>A 1D array representing the resulting vector <c>y</c>.</returns>
        /// <exception cref="ArgumentException">
        /// Thrown when the number of columns in the matrix does not match the vector's length.
        /// </exception>
        public static double[] Multiply(double[,] matrix, double[] vector)
        {
            int rows = matrix.GetLength(0);
            int cols = matrix.GetLength(1);

            // Only the column count has to match the vector. The result has one entry per matrix
            // row, so non-square matrices are accepted.
            if (vector.Length != cols)
            {
                throw new ArgumentException("Matrix column count must match vector length.");
            }

            double[] result = new double[rows];

            // Each result entry is the dot product of one matrix row with the vector.
            for (int i = 0; i < rows; i++)
            {
                double sum = 0;
                for (int j = 0; j < cols; j++)
                {
                    sum += matrix[i, j] * vector[j];
                }
                result[i] = sum;
            }

            return result;
        }


        /// <summary>
        /// Multiplies two matrices, computing <c>C = A * B</c>.
        /// </summary>
        /// <param name="A">
        /// A 2D array representing the first matrix (<c>A</c>).
        /// The number of columns in <c>A</c> must match the number of rows in <c>B</c>.
        /// </param>
        /// <param name="B">
        /// A 2D array representing the second matrix (<c>B</c>).
        /// The number of rows in <c>B</c> must match the number of columns in <c>A</c>.
        /// </param>
        /// <returns>
        /// A 2D array representing the result of the matrix product <c>A * B</c>, with dimensions
        /// equal to the number of rows in <c>A</c> by the number of columns in <c>B</c>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Thrown when the number of columns in matrix <c>A</c> does not match
        /// the number of rows in matrix <c>B</c>, making the multiplication invalid.
        /// </exception>
        public static double[,] Multiply(double[,] A, double[,] B)
        {
            int aRows = A.GetLength(0);
            int aCols = A.GetLength(1);
            int bRows = B.GetLength(0);
            int bCols = B.GetLength(1);
            // This is the only shape rule. The inner k loop runs over aCols, which equals bRows
            // once this check has passed.
            if (aCols != bRows)
            {
                throw new ArgumentException("A's column count must match B's row count.");
            }

            // The result is aRows by bCols. Example: (2x3)*(3x4) gives 2x4.
            double[,] resultMatrix = new double[aRows, bCols];

            for (int i = 0; i < aRows; i++)
            {
                for (int j = 0; j < bCols; j++)
                {
                    double sum = 0;
                    // The sum runs over the shared dimension, in the usual row-by-column order.
                    for (int k = 0; k < aCols; k++)
                    {
                        sum += A[i, k] * B[k, j];
                    }
                    resultMatrix[i, j] = sum;
                }
            }
            return resultMatrix;
        }

    }
}
