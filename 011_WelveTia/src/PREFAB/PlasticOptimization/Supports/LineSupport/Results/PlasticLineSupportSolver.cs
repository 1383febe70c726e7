/*
 * Models one line support inside a shared OR-Tools linear program, using three EdgeVariable
 * objects for its force in local x, y and z, bounded by the support's plastic edge limits. The
 * constructor adds utilisation constraints that tie each limited direction to the shared slack
 * variable. AddEquilibrium links the variables to global equilibrium along the support's
 * quaternion axes, and GetLocalResult reads the solved resultants. Construct the solver and call
 * AddEquilibrium before the caller's solver.Solve, and read results only after it.
 */
using System;
using Common.Geometry;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;

namespace PREFAB.PlasticOptimization.Supports.LineSupport.Results
{
    public class PlasticLineSupportSolver
    {
        /// <summary>
        /// Limits whose magnitude is at or below 0.1 are treated as absent, and no utilisation
        /// constraint is added for them.
        /// </summary>
        private const double Tolerance = .1;
        private readonly PlasticLineSupport plasticLineSupport;
        private readonly Google.OrTools.LinearSolver.Solver solver;
        private readonly Google.OrTools.LinearSolver.Variable optimize;
        private readonly EdgeVariable xDirection;
        private readonly EdgeVariable yDirection;
        private readonly EdgeVariable zDirection;
        private readonly IEdgeForce3D plasticLimits;

        public PlasticLineSupportSolver(PlasticLineSupport plasticLineSupport,
            Google.OrTools.LinearSolver.Solver solver,
            Google.OrTools.LinearSolver.Variable optimize)
        {
            this.plasticLineSupport = plasticLineSupport;
            this.solver = solver;
            this.optimize = optimize;
            this.plasticLimits = plasticLineSupport.GetPlasticEdgeLimit();
            // X uses the shear limit on both sides, while Y and Z use separate compression and
            // tension limits.
            xDirection = new EdgeVariable(solver, plasticLineSupport.GetPlasticEdgeLimit().GetShear(),
                plasticLineSupport.GetPlasticEdgeLimit().GetShear());
            yDirection = new EdgeVariable(solver, plasticLineSupport.GetPlasticEdgeLimit().GetYCompression(),
                plasticLineSupport.GetPlasticEdgeLimit().GetYTension());
            zDirection = new EdgeVariable(solver, plasticLineSupport.GetPlasticEdgeLimit().GetZCompression(),
                plasticLineSupport.GetPlasticEdgeLimit().GetZTension());
            SetConstraints();
        }

        public void AddEquilibrium(EquilibriumConstraints equilibriumConstraints)
        {
            // Local x maps to the quaternion's left vector, y to up and z to forward.
            equilibriumConstraints.AddForceVariable(xDirection, plasticLineSupport.GetQuaternion().GetLeftVector());
            equilibriumConstraints.AddForceVariable(yDirection, plasticLineSupport.GetQuaternion().GetUpVector());
            equilibriumConstraints.AddForceVariable(zDirection, plasticLineSupport.GetQuaternion().GetForwardVector());
        }

        public Point3D GetLocalResult()
        {
            // The values are in the support's local axes and only meaningful after the solver has
            // run.
            return new Point3D(xDirection.GetResultant(), yDirection.GetResultant(), zDirection.GetResultant());
        }

        private void SetConstraints()
        {
            // Constraints are built in the constructor, so they exist before AddEquilibrium and
            // Solve.
            Shear();
            YCompression();
            YTension();
            ZCompression();
            ZTension();
        }

        private void Shear()
        {
            double shear = Math.Abs(plasticLimits.GetShear());
            if (shear <= Tolerance)
            {
                return;
            }

            // Positive and negative x sums share one constraint, so together they count against a
            // single shear capacity.
            Google.OrTools.LinearSolver.Constraint shearConstraint = NewConstraint();
            shearConstraint.SetCoefficient(xDirection.GetSumPositive(), 1 / shear);
            shearConstraint.SetCoefficient(xDirection.GetSumNegative(), 1 / shear);
        }

        private void YCompression()
        {
            double compression = Math.Abs(plasticLimits.GetYCompression());
            if (compression <= Tolerance)
            {
                return;
            }

            // Compression constrains the negative sum; YTension and the Z methods follow the same
            // sign rule, with tension on the positive sum.
            NewConstraint().SetCoefficient(yDirection.GetSumNegative(), 1 / compression);
        }

        private void YTension()
        {
            double tension = Math.Abs(plasticLimits.GetYTension());
            if (tension <= Tolerance)
            {
                return;
            }

            NewConstraint().SetCoefficient(yDirection.GetSumPositive(), 1 / tension);
        }

        private void ZCompression()
        {
            double compression = Math.Abs(plasticLimits.GetZCompression());
            if (compression <= Tolerance)
            {
                return;
            }

            NewConstraint().SetCoefficient(zDirection.GetSumNegative(), 1 / compression);
        }

        private void ZTension()
        {
            double tension = Math.Abs(plasticLimits.GetZTension());
            if (tension <= Tolerance)
            {
                return;
            }

            NewConstraint().SetCoefficient(zDirection.GetSumPositive(), 1 / tension);
        }

        private Google.OrTools.LinearSolver.Constraint NewConstraint()
        {
            // Each constraint reads optimize + sum/limit within [-1e-5, 100], so raising optimize
            // pushes every utilisation down; e.g. a shear limit of 50 with x sums totalling 20
            // caps optimize at 100 - 0.4 = 99.6.
            Google.OrTools.LinearSolver.Constraint constraint = solver.MakeConstraint(-1e-5, 100);
            constraint.SetCoefficient(optimize, 1);
            return constraint;
        }
    }
}
