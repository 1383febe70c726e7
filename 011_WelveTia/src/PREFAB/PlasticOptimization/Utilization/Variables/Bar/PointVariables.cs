/*
 * Creates the six solver variables of one vertex: forces along and moments about the local X, Y
 * and Z axes. Each is bounded by the matching moving or rotation limit and tied to the shared
 * utilization slack. Constructing the object adds those variables and their limit constraints to
 * the solver, named by an axis prefix plus the vertex id, so ids must differ between vertices for
 * the names to be distinct. AddToForceConstraint links only the three forces into the X, Y and Z
 * equilibrium constraints; the moments are left to callers through their getters.
 */
using Common.Geometry;
using Domain.Models.Dimension.Stiffness;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;
using Google.OrTools.LinearSolver;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Bar
{
    public class PointVariables
    {
        private readonly IEdgeDirectionVariables forceX;
        private readonly IEdgeDirectionVariables forceY;
        private readonly IEdgeDirectionVariables forceZ;
        private readonly IEdgeDirectionVariables momentX;
        private readonly IEdgeDirectionVariables momentY;
        private readonly IEdgeDirectionVariables momentZ;

        public PointVariables(string vertexId, IPlasticLimits plasticLimit, Solver solver, Variable maximumUtilizationSlack)
        {
            // Negative limits feed the compression side and Positive limits the tension side. A
            // missing limit becomes positive infinity, so that side still gets a variable, but its
            // slack constraint gives it a zero coefficient.
            forceX = new ForceVariable(solver, maximumUtilizationSlack, "X" + vertexId,
                GetLimit(plasticLimit.MovingLocalX.Negative), GetLimit(plasticLimit.MovingLocalX.Positive));

            forceY = new ForceVariable(solver, maximumUtilizationSlack, "Y" + vertexId,
                GetLimit(plasticLimit.MovingLocalY.Negative), GetLimit(plasticLimit.MovingLocalY.Positive));

            forceZ = new ForceVariable(solver, maximumUtilizationSlack, "Z" + vertexId,
                GetLimit(plasticLimit.MovingLocalZ.Negative), GetLimit(plasticLimit.MovingLocalZ.Positive));

            momentX = new ForceVariable(solver, maximumUtilizationSlack, "Mx" + vertexId,
                GetLimit(plasticLimit.RotationLocalX.Negative), GetLimit(plasticLimit.RotationLocalX.Positive));

            momentY = new ForceVariable(solver, maximumUtilizationSlack, "My" + vertexId,
                GetLimit(plasticLimit.RotationLocalY.Negative), GetLimit(plasticLimit.RotationLocalY.Positive));

            momentZ = new ForceVariable(solver, maximumUtilizationSlack, "Mz" + vertexId,
                GetLimit(plasticLimit.RotationLocalZ.Negative), GetLimit(plasticLimit.RotationLocalZ.Positive));
        }

        public IEdgeDirectionVariables GetForceXDirectionVariables()
        {
            return forceX;
        }

        public IEdgeDirectionVariables GetForceYDirectionVariables()
        {
            return forceY;
        }

        public IEdgeDirectionVariables GetForceZDirectionVariables()
        {
            return forceZ;
        }

        public IEdgeDirectionVariables GetMomentXDirectionVariables()
        {
            return momentX;
        }

        public IEdgeDirectionVariables GetMomentYDirectionVariables()
        {
            return momentY;
        }

        public IEdgeDirectionVariables GetMomentZDirectionVariables()
        {
            return momentZ;
        }

        public PointVariables AddToForceConstraint(EquilibriumConstraints equilibriumConstraints, Point3D coefficients)
        {
            // Each component of coefficients goes to the matching axis; a near-zero component adds
            // nothing to its constraint.
            GetForceXDirectionVariables().AddToConstraint(equilibriumConstraints.GetForceXConstraint(), coefficients.X);
            GetForceYDirectionVariables().AddToConstraint(equilibriumConstraints.GetForceYConstraint(), coefficients.Y);
            GetForceZDirectionVariables().AddToConstraint(equilibriumConstraints.GetForceZConstraint(), coefficients.Z);
            return this;
        }

        private static double GetLimit(double? value)
        {
            // Null means no limit in that direction.
            return value ?? double.PositiveInfinity;
        }
    }
}
