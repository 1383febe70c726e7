/*
 * Represents one force or moment component of a bar or point as a positive and a negative
 * PlasticVariableLimit built from an IPlasticLimit, so the signed value is positive minus
 * negative. SetSolver and SetId must run before SetLoadCombination, which creates both limits with
 * the utilization slacks. Every other member that touches the limits needs that call first. The
 * Add methods project a vector onto an EquilibriumConstraints' local axes and write the pair into
 * its force or moment constraints.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Stiffness;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Truss
{
    public class PlasticBarVariables : IEdgeDirectionVariables, IPlasticElement
    {
        /// <summary>
        /// Own copy of the slack list, refilled on each SetLoadCombination.
        /// </summary>
        private readonly List<Variable> slacks = new List<Variable>();
        private readonly IPlasticLimit plasticLimit;
        /// <summary>
        /// Prefix of the limit names, e.g. fx or mz.
        /// </summary>
        private readonly string forceType;
        private PlasticVariableLimit negative;
        private PlasticVariableLimit positive;
        private Solver solver;
        private int id;

        public PlasticBarVariables(IPlasticLimit plasticLimit, string forceType)
        {
            this.plasticLimit = plasticLimit;
            this.forceType = forceType;
        }

        public Variable GetSumPositive() => positive.GetVariable();

        public Variable GetSumNegative() => negative.GetVariable();

        public IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient)
        {
            // The opposite signs make the constraint see positive minus negative. Unlike
            // EdgeVariable, no small coefficient is skipped.
            negative.AddToConstraint(constraint, -coefficient);
            positive.AddToConstraint(constraint, coefficient);
            return this;
        }

        public double GetResultant() => positive.GetValue() - negative.GetValue();

        public bool Error()
        {
            // True when both senses solve above 1 at once.
            if (1 < negative.GetValue() && 1 < positive.GetValue()) return true;
            return false;
        }

        public void AddForceToForceConstraint3D(EquilibriumConstraints equilibriumConstraints, Point3D forceDirection)
        {
            if (forceDirection == null) return;
            // Each multiplier is the dot product with a local axis. A direction (1,0,0), with
            // local axes aligned to the global ones, gives 1, 0 and 0.
            var xMultiplier = forceDirection.DotProduct(equilibriumConstraints.GetLocalXDirection());
            var yMultiplier = forceDirection.DotProduct(equilibriumConstraints.GetLocalYDirection());
            var zMultiplier = forceDirection.DotProduct(equilibriumConstraints.GetLocalZDirection());
            AddToConstraint(equilibriumConstraints.GetForceXConstraint(), xMultiplier);
            AddToConstraint(equilibriumConstraints.GetForceYConstraint(), yMultiplier);
            AddToConstraint(equilibriumConstraints.GetForceZConstraint(), zMultiplier);
        }

        public void AddForceToMomentConstraint(EquilibriumConstraints equilibriumConstraints, Point3D momentArm)
        {
            // Only the Z moment constraint is used, with the arm's component along local Z.
            var zMultiplier = momentArm.DotProduct(equilibriumConstraints.GetLocalZDirection());
            AddToConstraint(equilibriumConstraints.GetMomentZConstraint(), zMultiplier);
        }

        public BoundingBox3D GetBoundingBox3D() => new BoundingBox3D();

        public IEnumerable<PlasticPointConnection> GetPointConnections() => new List<PlasticPointConnection>();

        public void SetSolver(Solver linearSolver)
        {
            // The first solver wins, and later calls keep it.
            if (solver != null) return;
            solver = linearSolver;
        }

        public void SetId(int elementId) => id = elementId;

        public Guid GetStoreyGuid() => Guid.Empty;

        public void SetLoadCombination(Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            slacks.Clear();
            slacks.AddRange(utilizationSlacks);
            // Both limits are replaced on each load combination. Their names join forceType, id
            // and n or p; e.g. fx with id 3 gives fx3n and fx3p.
            negative = new PlasticVariableLimit(solver, slacks, plasticLimit.Negative, $"{forceType}{id}n");
            positive = new PlasticVariableLimit(solver, slacks, plasticLimit.Positive, $"{forceType}{id}p");
        }

        public bool IsOnPlane(Plane plane) => false;

        public string GetErrors() => string.Empty;

        public void SetEquilibriumConstraints()
        {
        }
    }
}
