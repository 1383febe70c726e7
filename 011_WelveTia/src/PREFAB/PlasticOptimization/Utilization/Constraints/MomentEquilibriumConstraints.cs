/*
 * Builds moment equilibrium rows about the centre of the bounding box of all variables' ray
 * points, one row for each global axis. For each axis, a variable's coefficient is the moment of
 * its unit line direction about that centre, and the row target is the applied moment transferred
 * from the origin to that centre, held within ±0.00001. Callers add variables and call SetBounds
 * before SetConstraints. Each SetConstraints call adds three new rows.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Google.OrTools.LinearSolver;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Utilization.Variables;
using Domain.Models.Dimension.Loads;

namespace PREFAB.PlasticOptimization.Utilization.Constraints
{
    [UsedImplicitly]
    public class MomentEquilibriumConstraints
    {
        private readonly Solver                                    solver;
        private const    double                                    Tolerance = 0.00001;
        private          Forces3D                                  bound;
        private readonly List<PlasticVariable>          plasticVariables;

        public MomentEquilibriumConstraints(Solver solver)
        {
            this.solver           = solver;
            plasticVariables = new List<PlasticVariable>();
        }

        public void SetBounds(Forces3D origoBound)
        {
            bound = origoBound;
        }

        public void AddPlasticVariable(PlasticVariable variable)
        {
            if (variable == null) return;
            plasticVariables.Add(variable);
        }

        public void AddPlasticVariable(IEnumerable<PlasticVariable> variables)
        {
            plasticVariables.AddRange(variables);
        }

        public void SetConstraints()
        {
            // Computed once from all added variables, so adding variables later would change the
            // reference point only for later calls.
            Point3D pointToTakeMomentAround = PointToTakeMomentAround();
            double  limit                   = System.Math.Pow(10, -9);
            foreach (Point3D direction in GetDirections())
            {
                double bound = this.bound.Moment.DotProduct(direction);
                // Moves the applied moment from the origin to the reference point c by subtracting
                // (c × F). For example, force (0, 10, 0) with c = (2, 0, 0) gives c × F = (0, 0,
                // 20), so the z-row target is Mz − 20.
                bound -= pointToTakeMomentAround.DeepCopy().CrossProduct(this.bound.Force).DotProduct(direction);
                Constraint constraint = solver.MakeConstraint(bound - Tolerance, bound + Tolerance);
                foreach (PlasticVariable variable in plasticVariables)
                {
                    // Lever vector built from the ray point and the reference point, crossed with
                    // the ray direction and projected on the axis.
                    double directionElement = new Point3D(variable.LineRay.Point, pointToTakeMomentAround)
                        .CrossProduct(variable.LineRay.Direction)
                        .DotProduct(direction);

                    // Lever contributions below 1E-9 leave the variable out of this row.
                    if (System.Math.Abs(directionElement) < limit) continue;
                    constraint.SetCoefficient(variable.Variable, directionElement);
                }
            }
        }

        private Point3D PointToTakeMomentAround()
        {
            return new BoundingBox3D(plasticVariables.Select(x => x.LineRay.Point).ToList()).GetCenter();
        }

        private List<Point3D> GetDirections()
        {
            return new List<Point3D>
            {
                new Point3D(1, 0, 0),
                new Point3D(0, 1, 0),
                new Point3D(0, 0, 1)
            };
        }
    }
}
