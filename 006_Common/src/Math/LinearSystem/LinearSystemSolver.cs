using Common.Math.Builders;
using System;

namespace Common.Math.LinearSystem
{
    /// <summary>
    /// Solves a system of linear equations, represented as Ax = b, where A is the matrix
    /// of coefficients, b is the vector of constants, and x is the vector of unknowns.
    /// </summary>
    internal class LinearSystemSolver : ISolver<double[]>
    {
        private readonly double[,] matrix;
        private readonly double[] vector;
        private readonly int size;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearSystemSolver"/> class.
        /// </summary>
        /// <param name="matrix">The coefficient matrix for the linear system.</param>
        /// <param name="vector">The constants vector for the linear system.</param>
        public LinearSystemSolver(double[,] matrix, double[] vector)
        {
            this.matrix = matrix;
            this.vector = vector;
            // The system size comes from the vector. Only the leading size by size block of the
            // matrix is read.
            this.size = vector.Length;
        }

        /// <summary>
        /// Solves the linear system using Gaussian elimination followed by back substitution.
        /// </summary>
        /// <returns>An array of doubles representing the solution vector x.</returns>
        public double[] Solve()
        {
            // Elimination overwrites matrix and vector, so calling Solve a second time runs on
            // already reduced data.
            PerformGaussianElimination();
            return PerformBackSubstitution();
        }

        /// <summary>
        /// Applies the Gaussian elimination algorithm to transform the matrix into an upper triangular form.
        /// </summary>
        private void PerformGaussianElimination()
        {
            for (int pivot = 0; pivot < size; pivot++)
            {
                // Partial pivoting moves the row with the largest absolute value in this column
                // up, which keeps the factors at magnitude 1 or less.
                int maxRowIndex = FindRowWithLargestPivot(pivot);
                if (pivot != maxRowIndex)
                {
                    SwapRows(pivot, maxRowIndex);
                }

                double pivotValue = matrix[pivot, pivot];
                // Nothing checks for a zero pivot. For a singular matrix this produces Infinity or
                // NaN instead of throwing.
                double inversePivot = 1.0 / pivotValue;

                for (int row = pivot + 1; row < size; row++)
                {
                    double factor = matrix[row, pivot] * inversePivot;
                    // Columns left of the pivot are already zero in these rows, so the loop starts
                    // at the pivot column.
                    for (int col = pivot; col < size; col++)
                    {
                        matrix[row, col] -= factor * matrix[pivot, col];
                    }
                    // The right-hand side gets the same row operation so the equations stay
                    // consistent.
                    vector[row] -= factor * vector[pivot];
                }
            }
        }

        /// <summary>
        /// Applies the back substitution algorithm to solve for the unknown variables in x.
        /// </summary>
        private double[] PerformBackSubstitution()
        {
            double[] solution = new double[size];
            // Back substitution runs bottom-up because each unknown needs the unknowns below it to
            // be solved first.
            for (int i = size - 1; i >= 0; i--)
            {
                double sum = vector[i];
                for (int j = i + 1; j < size; j++)
                {
                    sum -= matrix[i, j] * solution[j];
                }
                solution[i] = sum / matrix[i, i];
            }
            return solution;
        }

        /// <summary>
        /// Finds the row with the largest pivot value for numerical stability.
        /// </summary>
        /// <param name="pivot">The current pivot index.</param>
        /// <returns>The index of the row with the largest absolute pivot value.</returns>
        private int FindRowWithLargestPivot(int pivot)
        {
            int maxRowIndex = pivot;
            double maxPivotValue = System.Math.Abs(matrix[pivot, pivot]);

            for (int currentRow = pivot + 1; currentRow < size; currentRow++)
            {
                double currentPivotValue = System.Math.Abs(matrix[currentRow, pivot]);
                // The strict comparison keeps the first row on ties, so equal values cause no
                // swap.
                if (currentPivotValue > maxPivotValue)
                {
                    maxPivotValue = currentPivotValue;
                    maxRowIndex = currentRow;
                }
            }
            return maxRowIndex;
        }

        /// <summary>
        /// Swaps two rows in the matrix and the constants vector.
        /// </summary>
        /// <param name="rowA">The index of the first row.</param>
        /// <param name="rowB">The index of the second row.</param>
        private void SwapRows(int rowA, int rowB)
        {
            // Whole rows are swapped, including eliminated columns, so the matrix stays consistent
            // with the vector.
            for (int col = 0; col < size; col++)
            {
                (matrix[rowA, col], matrix[rowB, col]) = (matrix[rowB, col], matrix[rowA, col]);
            }

            (vector[rowA], vector[rowB]) = (vector[rowB], vector[rowA]);
        }
    }
}
