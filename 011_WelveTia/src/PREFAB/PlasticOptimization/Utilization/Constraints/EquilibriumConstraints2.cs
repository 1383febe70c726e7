/*
 * Builds force equilibrium rows for a set of plastic variables. Callers first add variables and
 * call SetBounds with the applied force, then call SetConstraints, which creates one new solver
 * row per direction from GetDirections. In each row, a variable's coefficient is its line
 * direction projected on that row's direction, and the row is held within ±1E-10 of minus the
 * applied force projected on the same direction. The directions come from the variables
 * themselves. Each call to SetConstraints adds fresh rows rather than updating earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Google.OrTools.LinearSolver;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Utilization.Variables;

namespace PREFAB.PlasticOptimization.Utilization.Constraints
{
    [UsedImplicitly]
    public class EquilibriumConstraints2
    {
        private readonly Solver                                    solver;
        private const    double                                    Tolerance = 1E-10;
        /// <summary>
        /// Defaults to a new Point3D, so SetConstraints can run without SetBounds being called.
        /// </summary>
        private          Point3D                                   bound     = new Point3D();
        private readonly List<PlasticVariable>          plasticVariables;

        public EquilibriumConstraints2(Solver solver)
        {
            this.solver                  = solver;
            this.plasticVariables = new List<PlasticVariable>();
        }

        public void SetBounds(Point3D forceBound)
        {
            bound = forceBound;
        }

        public void AddPlasticVariable(PlasticVariable variable)
        {
            // A null single variable is ignored, while the enumerable overload adds every item as
            // given.
            if (variable == null) return;
            plasticVariables.Add(variable);
        }

        public void AddPlasticVariable(IEnumerable<PlasticVariable> variables)
        {
            plasticVariables.AddRange(variables);
        }

        public void SetConstraints()
        {
            double limit = Math.Pow(10, -9);
            foreach (Point3D direction in GetDirections())
            {
                // The minus sign makes the variables balance the applied load, e.g. bound (0, 0,
                // 10) and direction (0, 0, 1) give the range [-10 - 1E-10, -10 + 1E-10].
                double bound = -this.bound.DotProduct(direction);
                Constraint constraint = solver.MakeConstraint(bound - Tolerance, bound + Tolerance);
                foreach (PlasticVariable variable in plasticVariables)
                {
                    double directionElement = variable.LineRay.Direction.DotProduct(direction);
                    // Projections below 1E-9 leave the variable out of this row entirely instead
                    // of giving it a near-zero coefficient.
                    if (Math.Abs(directionElement) < limit) continue;
                    constraint.SetCoefficient(variable.Variable, directionElement);
                }
            }
        }

        /// <summary>
        /// Collects mutually non-parallel line directions, and up to four can be gathered before
        /// the break. With fewer than three it returns them as collected. Otherwise it returns d1,
        /// d2 = second direction × d1, and d1 × d2, which are mutually perpendicular. With no
        /// variables it returns an empty list, so no rows are made.
        /// </summary>
        private List<Point3D> GetDirections()
        {
            List<Point3D> forceDirection = new List<Point3D>();
            foreach (Point3D direction in GetVariableDirections().Select(x => x.LineRay.Direction))
            {
                if (3 < forceDirection.Count) break;
                bool isParallel = forceDirection.Any(x => x.IsParallel(direction, 6));
                if (isParallel) continue;
                forceDirection.Add(direction);
            }

            if (forceDirection.Count < 3) return forceDirection;
            Point3D d1 = forceDirection.First();
            Point3D d2 = forceDirection[1].DeepCopy().CrossProduct(d1);
            return new List<Point3D>
            {
                d1,
                d2,
                d1.DeepCopy().CrossProduct(d2)
            };
        }

        /// <summary>
        /// Keeps only the first variable of each group that SameElement matches, so directions are
        /// sampled once per element. The rows themselves still use every added variable.
        /// </summary>
        private List<PlasticVariable> GetVariableDirections()
        {
            List<PlasticVariable> plasticVariables = new List<PlasticVariable>();
            foreach (PlasticVariable plasticVariable in this.plasticVariables)
            {
                bool isParallel = plasticVariables.Any(variable => variable.SameElement(plasticVariable));
                if (isParallel) continue;
                plasticVariables.Add(plasticVariable);
            }

            return plasticVariables;
        }
    }
}
