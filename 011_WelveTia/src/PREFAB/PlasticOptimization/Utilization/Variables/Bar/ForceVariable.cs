/*
 * Models one signed force or moment in the linear program as the difference of two non-negative
 * solver variables, one per sign. Each part is created only when its limit is not near zero. Each
 * created part gets its own constraint, which holds the part over its limit plus the shared
 * utilization slack between 0 and 100. After solving, GetResultant reads back the signed value.
 */
using System;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Bar
{
    public class ForceVariable : IEdgeDirectionVariables
    {
        private readonly Variable sumPositive;
        private readonly Variable sumNegative;
        private readonly double tolerance = Math.Pow(10, -6);

        public ForceVariable(Solver solver, Variable maximumUtilizationSlack, string variableName, double compression, double tension)
        {
            // An infinite limit passes this check and gives a zero coefficient, so the part still
            // exists but its own constraint does not restrict it.
            if (tolerance < Math.Abs(compression))
            {
                sumNegative = solver.MakeNumVar(0.0, double.PositiveInfinity, variableName + "n");
                var negativeConstraint = solver.MakeConstraint(0, 100);
                negativeConstraint.SetCoefficient(sumNegative, 1 / compression);
                negativeConstraint.SetCoefficient(maximumUtilizationSlack, 1);
            }

            if (tolerance < Math.Abs(tension))
            {
                sumPositive = solver.MakeNumVar(0.0, double.PositiveInfinity, variableName + "p");
                var postiveConstraint = solver.MakeConstraint(0, 100);
                postiveConstraint.SetCoefficient(sumPositive, 1 / tension);
                postiveConstraint.SetCoefficient(maximumUtilizationSlack, 1);
            }
        }

        public Variable GetSumPositive()
        {
            return sumPositive;
        }

        public Variable GetSumNegative()
        {
            return sumNegative;
        }

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // The net contribution is the coefficient times (positive part − negative part); a
            // near-zero coefficient adds nothing.
            if (Math.Abs(coefficient) < tolerance) return this;
            if (sumPositive != null)
                constraint.SetCoefficient(sumPositive, coefficient);
            if (sumNegative != null)
                constraint.SetCoefficient(sumNegative, -coefficient);
            return this;
        }

        public double GetResultant()
        {
            if (sumNegative == null && sumPositive == null) return 0;
            if (sumNegative == null) return sumPositive.SolutionValue();
            if (sumPositive == null) return -sumNegative.SolutionValue();

            return sumPositive.SolutionValue() - sumNegative.SolutionValue();
        }

        public bool Error()
        {
            // A comparison with a null part is false, so this is true only when both parts exist
            // and both exceed 1.
            return 1 < sumNegative?.SolutionValue() && 1 < sumPositive?.SolutionValue();
        }
    }
}
