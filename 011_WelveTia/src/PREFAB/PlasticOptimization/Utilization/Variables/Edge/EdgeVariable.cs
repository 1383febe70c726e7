/*
 * Models one force direction of a plastic edge piece as two non-negative solver variables, one for
 * the positive sense and one for the negative, so the signed force is their difference. A
 * constructor creates a variable only for a sense whose limit magnitude exceeds 0.1.
 * AddToConstraint writes the pair into a linear constraint, and after solving GetResultant and
 * Error read the solution values.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Edge
{
    public class EdgeVariable : IEdgeDirectionVariables, IPlasticVariableElement
    {
        /// <summary>
        /// Start point and direction used only by GetVariables to build rays; the constructors
        /// without geometry leave them unassigned.
        /// </summary>
        private readonly Point3D center;
        private readonly Point3D direction;
        private readonly Variable sumPositive;
        private readonly Variable sumNegative;

        public EdgeVariable(Solver solver, double plasticLimit)
        {
            // One shared limit: both senses get a variable when its magnitude is above 0.1, and
            // neither does otherwise, so a limit of 0.05 leaves this direction without variables.
            if (!(0.1 < Math.Abs(plasticLimit))) return;
            sumNegative = solver.MakeNumVar(0, double.PositiveInfinity, Guid.NewGuid().ToString());
            sumPositive = solver.MakeNumVar(0, double.PositiveInfinity, Guid.NewGuid().ToString());
        }

        public EdgeVariable(Solver solver, double plasticLimit, Point3D center, Point3D direction)
            : this(solver, plasticLimit)
        {
            this.center = center;
            this.direction = direction;
        }

        /// <summary>
        /// Separate limits: a negative-sense variable exists only for |compression| &gt; 0.1 and a
        /// positive-sense one only for |tension| &gt; 0.1; e.g. compression 0 and tension 5 give
        /// only sumPositive.
        /// </summary>
        public EdgeVariable(Solver solver, double compression, double tension)
        {
            if (0.1 < Math.Abs(compression))
            {
                sumNegative = solver.MakeNumVar(0, double.PositiveInfinity, Guid.NewGuid().ToString());
            }
            if (0.1 < Math.Abs(tension))
            {
                sumPositive = solver.MakeNumVar(0, double.PositiveInfinity, Guid.NewGuid().ToString());
            }
        }

        public EdgeVariable(Solver solver, double compression, double tension, Point3D center, Point3D direction)
            : this(solver, compression, tension)
        {
            this.center = center;
            this.direction = direction;
        }

        public Variable GetSumPositive() => sumPositive;

        public Variable GetSumNegative() => sumNegative;

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // Coefficients below 1e-4 in magnitude are skipped. The negative variable gets the
            // opposite sign so the constraint sees sumPositive - sumNegative.
            if (Math.Abs(coefficient) < Math.Pow(10, -4)) return this;
            if (sumPositive != null) constraint.SetCoefficient(sumPositive, coefficient);
            if (sumNegative != null) constraint.SetCoefficient(sumNegative, -coefficient);
            return this;
        }

        /// <summary>
        /// Reads solver values, so it is meaningful only after the solve. A missing sense counts as
        /// zero; e.g. positive 4 and negative 1 give 3.
        /// </summary>
        public double GetResultant()
        {
            if (sumNegative == null && sumPositive == null) return 0;
            if (sumNegative == null) return sumPositive.SolutionValue();
            if (sumPositive == null) return -sumNegative.SolutionValue();
            return sumPositive.SolutionValue() - sumNegative.SolutionValue();
        }

        public bool Error()
        {
            // A comparison with a null lifted value is false, so this is true only when both
            // variables exist and both solve above 1, meaning opposing force at once.
            if (1 < sumNegative?.SolutionValue() && 1 < sumPositive?.SolutionValue()) return true;
            return false;
        }

        public IEnumerable<PlasticVariable> GetVariables()
        {
            var variables = new List<PlasticVariable>();
            if (sumNegative != null)
            {
                // The negative-sense ray points opposite the stored direction, which is scaled by
                // -1.
                variables.Add(new PlasticVariable
                {
                    LineRay = LineRay3D.NewLineRay().StartPoint(center).Direction(direction.DeepCopy().Scale(-1)),
                    Variable = sumNegative
                });
            }
            if (sumPositive != null)
            {
                variables.Add(new PlasticVariable
                {
                    LineRay = LineRay3D.NewLineRay().StartPoint(center).Direction(direction),
                    Variable = sumPositive
                });
            }
            return variables; 
        }
    }
}
