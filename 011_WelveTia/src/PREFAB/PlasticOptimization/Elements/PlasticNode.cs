/*
 * Sums the forces that every collected point connection reports for one load combination and
 * builds a single equilibrium constraint on the shared solver. The variables of all connections
 * are bounded by the negated sum: forces (1,0,0) and (2,0,-3) total (3,0,-3), so the bounds become
 * (-3,0,3). AddPointConnections must run first; with no connections the bounds are zero and no
 * variables are added.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.LoadCombination;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Geometry;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Variables;

namespace PREFAB.PlasticOptimization.Elements
{
    public class PlasticNode
    {
        internal List<PlasticPointConnection> PointConnections = new List<PlasticPointConnection>();
        private readonly Solver solver;

        public PlasticNode(Solver solver)
        {
            this.solver = solver;
        }

        internal void AddPointConnections(List<PlasticPointConnection> plasticPointConnections)
        {
            PointConnections.AddRange(plasticPointConnections);
        }

        public void SetEquilibriumConstraints(System.Guid loadCombinationGuid)
        {
            var forces = new Domain.Models.Dimension.Loads.Forces3D();
            foreach (var pointConnection in PointConnections)
            {
                forces.Add(pointConnection.GetForces(loadCombinationGuid));
            }
            var equilibriumConstraints = new EquilibriumConstraints2(solver);
            equilibriumConstraints.AddPlasticVariable(PointConnections.SelectMany(x => x.GetVariables()));
            equilibriumConstraints.SetBounds(forces.Force.Scale(-1));
            equilibriumConstraints.SetConstraints();
        }
    }
}
