/*
 * Hands out one shared LevelVariable per level, creating it on first request, and finally spreads
 * the objective weight among them by request count.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Google.OrTools.LinearSolver;

namespace PREFAB.PlasticOptimization.Utilization.Variables.LevelVariables
{
    public class LevelVariableService
    {
        private readonly List<LevelVariable> variables = new List<LevelVariable>();
        private readonly Solver solver;

        public LevelVariableService(Solver solver)
        {
            this.solver = solver;
        }

        public Variable GetVariable(double level)
        {
            // Reuses the first stored level within 0.1 of the query after Round(0). A new entry
            // keeps the level as passed.
            var resolve = variables.FirstOrDefault(x => x.Equals(level.Round(0)));
            if (resolve == null)
            {
                resolve = new LevelVariable(solver, level);
                variables.Add(resolve);
            }
            return resolve.GetVariableAndAddToCoefficient();
        }

        public void SetCoefficients()
        {
            // Each stored entry was counted once on creation, so the total is positive whenever
            // the loop runs.
            var sumAllCoefficients = variables.Sum(x => x.GetCoefficient());
            foreach (var levelVariable in variables) levelVariable.SetCoefficient(sumAllCoefficients);
        }
    }
}
