/*
 * Groups six PlasticBarVariables for a point: motion and rotation along the local X, Y and Z axes.
 * It forwards SetSolver, SetId and SetLoadCombination to all six through AllVariables, and turns
 * the solved motion values into a force vector with GetResultant. One constructor builds all six
 * from an IPlasticLimits with the prefixes fx, fy, fz, mx, my and mz. The other takes an existing
 * normal-force object for X motion and gives the other five zero limits.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Truss
{
    public class PlasticPointVariableCollection : IPlasticElement
    {
        /// <summary>
        /// Public setters let a caller replace any component, and AllVariables reads the current
        /// values on each call.
        /// </summary>
        public PlasticBarVariables MotionXVariable { get; set; }
        public PlasticBarVariables MotionYVariable { get; set; }
        public PlasticBarVariables MotionZVariable { get; set; }
        public PlasticBarVariables RotationXVariable { get; set; }
        public PlasticBarVariables RotationYVariable { get; set; }
        public PlasticBarVariables RotationZVariable { get; set; }

        public PlasticPointVariableCollection(IPlasticLimits plasticLimits)
        {
            MotionXVariable = new PlasticBarVariables(plasticLimits.MovingLocalX, "fx");
            MotionYVariable = new PlasticBarVariables(plasticLimits.MovingLocalY, "fy");
            MotionZVariable = new PlasticBarVariables(plasticLimits.MovingLocalZ, "fz");
            RotationXVariable = new PlasticBarVariables(plasticLimits.RotationLocalX, "mx");
            RotationYVariable = new PlasticBarVariables(plasticLimits.RotationLocalY, "my");
            RotationZVariable = new PlasticBarVariables(plasticLimits.RotationLocalZ, "mz");
        }

        /// <summary>
        /// The given object is stored as is, so calls forwarded from here also act on it wherever
        /// else it is held.
        /// </summary>
        public PlasticPointVariableCollection(PlasticBarVariables normalForce)
        {
            MotionXVariable = normalForce;
            // The remaining five components get zero limits, built with PlasticLimit(0, 0).
            MotionYVariable = new PlasticBarVariables(new PlasticLimit(0, 0), "fy");
            MotionZVariable = new PlasticBarVariables(new PlasticLimit(0, 0), "fz");
            RotationXVariable = new PlasticBarVariables(new PlasticLimit(0, 0), "mx");
            RotationYVariable = new PlasticBarVariables(new PlasticLimit(0, 0), "my");
            RotationZVariable = new PlasticBarVariables(new PlasticLimit(0, 0), "mz");
        }

        /// <summary>
        /// Only the three motion components are combined. Each resultant scales the matching axis
        /// of the connection, and the three are added together; e.g. X 2, Y -1 and Z 0, with unit
        /// axes along global X, Y and Z, give (2, -1, 0).
        /// </summary>
        public Point3D GetResultant(PlasticPointConnection pointConnection)
        {
            var xDirectionResultant = pointConnection.XDirection.DeepCopy().Scale(MotionXVariable.GetResultant());
            var yDirectionResultant = pointConnection.YDirection.DeepCopy().Scale(MotionYVariable.GetResultant());
            var zDirectionResultant = pointConnection.ZDirection.DeepCopy().Scale(MotionZVariable.GetResultant());
            return new Point3D()
                .Add(xDirectionResultant)
                .Add(yDirectionResultant)
                .Add(zDirectionResultant);
        }

        public BoundingBox3D GetBoundingBox3D() => new BoundingBox3D();

        public IEnumerable<PlasticPointConnection> GetPointConnections() => new List<PlasticPointConnection>();

        public void SetSolver(Solver linearSolver)
        {
            // Each bar keeps only its first solver, so calling this again does not switch solvers.
            foreach (var plasticBarVariables in AllVariables()) plasticBarVariables.SetSolver(linearSolver);
        }

        public void SetId(int elementId)
        {
            foreach (var plasticBarVariables in AllVariables()) plasticBarVariables.SetId(elementId);
        }

        public Guid GetStoreyGuid() => Guid.Empty;

        /// <summary>
        /// Each component gets its own PlasticVariableLimit pair with the same slacks, so SetSolver
        /// and SetId must come first.
        /// </summary>
        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            foreach (var plasticBarVariables in AllVariables()) plasticBarVariables.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
        }

        public bool IsOnPlane(Plane plane) => false;

        public string GetErrors() => string.Empty;

        public void SetEquilibriumConstraints()
        {
        }

        /// <summary>
        /// Returns a new list on each call, in the fixed order motion X, Y, Z, then rotation X, Y,
        /// Z.
        /// </summary>
        public IEnumerable<PlasticBarVariables> AllVariables()
        {
            return new List<PlasticBarVariables>
            {
                MotionXVariable,
                MotionYVariable,
                MotionZVariable,
                RotationXVariable,
                RotationYVariable,
                RotationZVariable
            };
        }
    }
}
