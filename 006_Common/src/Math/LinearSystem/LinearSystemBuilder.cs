using Common.Math.Builders;
using Common.Math.LinearSystem.Builders;
using System;

namespace Common.Math.LinearSystem
{
    /// <summary>
    /// Implements a step-based builder for solving linear systems, facilitating the setup
    /// and computation of linear equation systems using a fluent interface pattern.
    /// </summary>
    internal class LinearSystemBuilder : ILinearSystemMatrixStep, ILinearSystemVectorStep, ISolver<double[]>
    {
        /// <summary>
        /// Copies of the stored arrays are handed to the solver, which changes the copies in place
        /// during elimination.
        /// </summary>
        private double[,] matrix;
        private double[] vector;

        /// <summary>
        /// Sets the matrix for the linear system.
        /// </summary>
        /// <param name="matrix">The matrix representing the coefficients of the linear system.</param>
        /// <returns>An <see cref="ILinearSystemVectorStep"/> to continue configuring the system's constants vector.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the provided matrix is null.
        /// </exception>
        public ILinearSystemVectorStep WithMatrix(double[,] matrix)
        {
            // The step order, matrix and then vector, is what lets WithVector read
            // matrix.GetLength(0) without a null check.
            this.matrix = matrix ?? throw new ArgumentNullException(nameof(matrix));
            return this;
        }

        /// <summary>
        /// Sets the vector of constants for the linear system.
        /// </summary>
        /// <param name="vector">The vector of constants corresponding to each row of the matrix.</param>
        /// <returns>An <see cref="ISolver{TSolveResult}"/> to solve the configured linear system.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the provided vector is null.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown when the number of rows in the matrix does not match the length of the vector.
        /// </exception>
        public ISolver<double[]> WithVector(double[] vector)
        {
            if (vector == null)
            {
                throw new ArgumentNullException(nameof(vector));
            }
            // Only the row count is compared here. The solver reads matrix[i, j] for j below
            // vector.Length, so a matrix with fewer columns than rows fails there with an index
            // error.
            if (matrix.GetLength(0) != vector.Length)
            {
                throw new InvalidOperationException("Matrix row count must match vector length.");
            }
            this.vector = vector;
            return this;
        }

        /// <summary>
        /// Solves the linear system configured with the provided matrix and vector.
        /// </summary>
        /// <returns>An array of doubles representing the solution vector of the system.</returns>
        /// <exception cref="InvalidOperationException">
        /// Thrown when the matrix or vector is not set before solving.
        /// </exception>
        public double[] Solve()
        {
            // This guards against reaching Solve through the concrete type without running both
            // steps.
            if (matrix == null || vector == null)
            {
                throw new InvalidOperationException("Matrix and vector must be set before solving.");
            }

            LinearSystemSolver solver = new LinearSystemSolver((double[,])matrix.Clone(), (double[])vector.Clone());
            return solver.Solve();
        }
    }

}
