/*
 * Pairs a level with one solver variable bounded to 0..100 and counts how often it is handed out.
 * That count later becomes the variable's share of the objective.
 */
using System;
using Common.InversionOfControl;
using Google.OrTools.LinearSolver;

namespace PREFAB.PlasticOptimization.Utilization.Variables.LevelVariables
{
    public class LevelVariable : IFloatingEquatable<double>
    {
        private double coefficient;
        private readonly double level;
        private readonly Solver solver;
        private readonly Variable variable;

        public LevelVariable(Solver solver, double level)
        {
            this.level = level;
            variable = solver.MakeNumVar(0, 100, Guid.NewGuid().ToString());
            this.solver = solver;
        }

        public Variable GetVariableAndAddToCoefficient()
        {
            // Each request adds 1 to the count used in SetCoefficient.
            coefficient++;
            return variable;
        }

        public double GetCoefficient() => coefficient;

        public void SetCoefficient(double sumAllCoefficients)
        {
            // The objective weight is this count over the total; e.g. 3 requests out of 10 give
            // 0.3.
            solver.Objective().SetCoefficient(variable, coefficient / sumAllCoefficients);
        }

        public bool Equals(double other)
        {
            return Equals(other, 0.1);
        }

        /// <summary>
        /// The digit count n becomes a tolerance of 10^-n; e.g. 2 becomes 0.01. The one-argument
        /// Equals uses 0.1.
        /// </summary>
        public bool Equals(double other, int decimalTolerance)
        {
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        public bool Equals(double other, double tolerance)
        {
            return Math.Abs(level - other) < tolerance;
        }
    }
}
