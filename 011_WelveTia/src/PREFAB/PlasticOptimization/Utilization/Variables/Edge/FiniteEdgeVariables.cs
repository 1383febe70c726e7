/*
 * Holds the solver variables for one piece of a plastic line: up to one EdgeVariable each for the
 * line's X, Y and Z directions, placed at the piece center. SetSolver only stores the solver, and
 * SetLoadCombination creates the EdgeVariables from the line's plastic edge limit, so it must come
 * after SetSolver. Directions whose limits are too small stay null, and the getters and
 * AddToConstraint return or skip them accordingly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.LoadCombination;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Edge
{
    public class FiniteEdgeVariables : IPlasticElement, IPlasticVariableElement
    {
        private EdgeVariable xDirection;
        private EdgeVariable yDirection;
        private EdgeVariable zDirection;

        /// <summary>
        /// Limits at or below this value create no variables for that direction.
        /// </summary>
        private const double Tolerance = 0.1;
        private readonly Point3D center;
        /// <summary>
        /// Set from IsSupport in SetLoadCombination. Only supports add Z to a constraint in
        /// AddToConstraint.
        /// </summary>
        private bool addZDirection;
        private Solver solver;
        private readonly PlasticLine plasticLine;
        private readonly double length;

        public FiniteEdgeVariables(PlasticLine plasticLine, double length, Point3D center)
        {
            this.plasticLine = plasticLine;
            this.length = length;
            this.center = center;
        }

        public IEdgeDirectionVariables GetXDirectionVariables() => xDirection;

        public IEdgeDirectionVariables GetYDirectionVariables() => yDirection;

        public IEdgeDirectionVariables GetZDirectionVariables() => zDirection;

        public Point3D GetCenter() => center;

        public double GetLength() => length;

        public void AddToConstraint(Constraint constraint, double coefficientX, double coefficientY, double coefficientZ)
        {
            // Null directions are skipped by the null-conditional calls. Each coefficient applies
            // to its own direction's pair of variables.
            GetXDirectionVariables()?.AddToConstraint(constraint, coefficientX);
            GetYDirectionVariables()?.AddToConstraint(constraint, coefficientY);
            if (addZDirection) GetZDirectionVariables()?.AddToConstraint(constraint, coefficientZ);
        }

        public BoundingBox3D GetBoundingBox3D() => new BoundingBox3D(center);

        public IEnumerable<PlasticPointConnection> GetPointConnections() => new List<PlasticPointConnection>();

        public void SetSolver(Solver linearSolver)
        {
            solver = linearSolver;
        }

        public void SetId(int elementId)
        {
        }

        public Guid GetStoreyGuid() => Guid.Empty;

        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            var plasticEdgeLimit = plasticLine.GetPlasticEdgeLimit();
            addZDirection = plasticLine.IsSupport();
            // X uses the shear limit for both senses, and its direction comes from the line's unit
            // X force vector.
            if (Tolerance < plasticEdgeLimit.GetShear())
            {
                xDirection = new EdgeVariable(
                    solver,
                    plasticEdgeLimit.GetShear(),
                    center,
                    plasticLine.Resultant.GetUnitForceX());
            }
            // Pure shear stops here, so Y and Z get no variables.
            if (plasticEdgeLimit.IsPureShear()) return;
            // Y is created when either the compression or the tension limit exceeds 0.1.
            // EdgeVariable then decides each sense separately.
            if (Tolerance < Math.Max(plasticEdgeLimit.GetYCompression(), plasticEdgeLimit.GetYTension()))
            {
                yDirection = new EdgeVariable(
                    solver,
                    plasticEdgeLimit.GetYCompression(),
                    plasticEdgeLimit.GetYTension(),
                    center,
                    plasticLine.Resultant.GetUnitForceY());
            }

            // Z is considered only for supports.
            if (addZDirection && Tolerance < Math.Max(plasticEdgeLimit.GetZCompression(), plasticEdgeLimit.GetZTension()))
            {
                zDirection = new EdgeVariable(
                    solver,
                    plasticEdgeLimit.GetZCompression(),
                    plasticEdgeLimit.GetZTension(),
                    center,
                    plasticLine.Resultant.GetUnitForceZ());
            }
        }

        public bool IsOnPlane(Plane plane)
        {
            return plasticLine.IsOnPlane(plane);
        }

        public string GetErrors() => string.Empty;

        public void SetEquilibriumConstraints()
        {
        }

        public Quaternion GetQuaternion() => plasticLine.GetQuaternion();

        /// <summary>
        /// Collects the rays of X, Y and Z in that order, skipping directions without variables.
        /// </summary>
        public IEnumerable<PlasticVariable> GetVariables()
        {
            var variables = new List<PlasticVariable>();
            if (xDirection != null) variables.AddRange(xDirection.GetVariables());
            if (yDirection != null) variables.AddRange(yDirection.GetVariables());
            if (zDirection != null) variables.AddRange(zDirection.GetVariables());
            return variables;
        }
    }
}
