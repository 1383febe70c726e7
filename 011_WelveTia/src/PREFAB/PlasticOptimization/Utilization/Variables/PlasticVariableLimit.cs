/*
 * Creates an optional non-negative solver variable for a limit. For limits of moderate size, it
 * ties the variable to the limit and the given slack variables through one constraint. Callers add
 * it to other constraints with AddToConstraint and read its solved value with GetValue, and both
 * methods handle a missing variable.
 */
using Google.OrTools.LinearSolver;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.PlasticOptimization.Utilization.Variables
{
    public class PlasticVariableLimit
    {
        private readonly double limit;
        private readonly Variable variable;
        const double Tolerance = 0.01;

        public PlasticVariableLimit(Solver solver, IEnumerable<Variable> slacks, double? limit, string variableName)
        {
            // A missing limit, or one smaller in size than Tolerance, leaves the variable null; a
            // missing limit also leaves limit at 0.
            if (!limit.HasValue)
                return;

            this.limit = limit.Value;
            if (Math.Abs(limit.Value) < Tolerance)
                return;

            variable = solver.MakeNumVar(0, double.PositiveInfinity, variableName);

            // Limits of 10^12 or more in size get the variable but no limit constraint.
            if (Math.Abs(limit.Value) < Math.Pow(10, 12))
            {
                DefineConstraints(solver, slacks);
            }
        }

        public double GetValue()
        {
            if (variable == null)
                return 0.0;

            return variable.SolutionValue();
        }

        public void AddToConstraint(Constraint constraint, double coefficient)
        {
            // Coefficients smaller than 10^-4 in size are skipped, as is a missing variable.
            if (Math.Abs(coefficient) < Math.Pow(10, -4))
                return;

            if (variable != null)
            {
                constraint.SetCoefficient(variable, coefficient);
            }
        }

        public Variable GetVariable()
        {
            return variable;
        }

        /// <summary>
        /// Builds the constraint 0 ≤ variable/limit + sum of non-null slacks ≤ 100; with limit 50
        /// and the slacks at zero, the variable may reach 5000.
        /// </summary>
        private void DefineConstraints(Solver solver, IEnumerable<Variable> slacks)
        {
            var constraint = solver.MakeConstraint(0, 100);
            constraint.SetCoefficient(variable, 1 / limit);

            foreach (var slack in slacks.Where(x => x != null))
            {
                constraint.SetCoefficient(slack, 1);
            }
        }

    }
}
