/*
 * Optionally adds a slack variable for a shell element whose edges are not all free. The slack is
 * bounded to 0..1 and weighted in the objective by the shell's edge count, so 4 edges give a
 * weight of 4. GetShellSlack returns null when no slack was made.
 */
using System.Linq;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Shell
{
    public class ShellVariables
    {
        private readonly Variable shellSlack;

        public ShellVariables(
            PlasticShellElement shell,
            Solver solver,
            bool includeShellVariable)
        {
            if (!includeShellVariable) return;
            var objective = solver.Objective();
            if (shell.GetEdges().Any(x => !x.IsFree()))
            {    
                shellSlack = solver.MakeNumVar(0.0, 1, $"shellS{shell.GetElementGuid()}");
                objective.SetCoefficient(shellSlack, shell.GetEdges().Count);
            }
        }

        public Variable GetShellSlack() => shellSlack;
    }
}
