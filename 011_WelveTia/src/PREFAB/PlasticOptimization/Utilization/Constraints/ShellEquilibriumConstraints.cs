/*
 * For one shell element, collects the plastic variables of its point connections and of its
 * non-free edges, then passes that single list to a force equilibrium builder and a moment
 * equilibrium builder together with the applied forces, which creates their solver rows. If no
 * variables are found, no rows are added. A second call adds the variables again to the same
 * builders and creates another set of rows.
 */
using System.Linq;
using Common.Geometry;
using Google.OrTools.LinearSolver;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Elements;
using Domain.Models.Dimension.Loads;

namespace PREFAB.PlasticOptimization.Utilization.Constraints
{
    [UsedImplicitly]
    public class ShellEquilibriumConstraints
    {
        private readonly PlasticShellElement               plasticShellElement;
        private readonly EquilibriumConstraints2           forceEquilibrium;
        private readonly MomentEquilibriumConstraints momentEquilibriumConstraints;

        public ShellEquilibriumConstraints(Solver solver, PlasticShellElement plasticShellElement)
        {
            this.plasticShellElement   = plasticShellElement;
            forceEquilibrium           = new EquilibriumConstraints2(solver);
            momentEquilibriumConstraints = new MomentEquilibriumConstraints(solver);
        }
        
        public void SetConstraints(Forces3D forceBounds)
        {
            var plasticVariables = plasticShellElement.GetPointConnections()
                .SelectMany(x => x.GetVariables())
                .ToList();
            plasticVariables.AddRange(plasticShellElement.GetEdges()
                .Where(x => !x.IsFree())
                .SelectMany(x => x.GetVariables())
            );

            // Without variables the builders would have no directions or reference point, so the
            // element is skipped.
            if (!plasticVariables.Any()) return;
                
            forceEquilibrium.AddPlasticVariable(plasticVariables);
            forceEquilibrium.SetBounds(forceBounds.Force);
            forceEquilibrium.SetConstraints();
            
            momentEquilibriumConstraints.AddPlasticVariable(plasticVariables);
            // The moment builder gets the whole Forces3D because it needs both the force and the
            // moment to shift the target to its reference point.
            momentEquilibriumConstraints.SetBounds(forceBounds);
            momentEquilibriumConstraints.SetConstraints();
        }
    }
}
