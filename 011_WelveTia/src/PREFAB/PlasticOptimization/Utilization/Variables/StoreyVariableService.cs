/*
 * Creates one solver variable, bounded to 0–100, for each storey on its first request and counts
 * the requests per storey. SetCoefficients then weights each variable in the objective by its
 * share of all requests, multiplied by 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.OrTools.LinearSolver;


using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Variables
{
    public class StoreyVariableService
    {
        private readonly Solver solver;
        private readonly IDictionary<Guid, double> coefficients = new Dictionary<Guid, double>();
        private readonly IDictionary<Guid, Variable> storeyVariables = new Dictionary<Guid, Variable>();
        public StoreyVariableService(Solver solver)
        {
            this.solver = solver;
        }

        public Variable GetVariable(IPlasticElement plasticElement)
        {
            if (!coefficients.ContainsKey(plasticElement.GetStoreyGuid()))
            {
                AddNewKey(plasticElement.GetStoreyGuid());
            }

            // A key is created only here and is incremented straight away, so every storey in the
            // dictionary has a count of at least 1 and the sum in SetCoefficients is positive.
            coefficients[plasticElement.GetStoreyGuid()]++;

            return storeyVariables[plasticElement.GetStoreyGuid()];
        }

        public void SetCoefficients()
        {
            var sum = coefficients.Values.Sum();

            foreach (var guid in storeyVariables.Keys)
            {
                var variable = storeyVariables[guid];
                // Counts 2 and 6 give 2/8·3 = 0.75 and 6/8·3 = 2.25, so the storey weights add up
                // to 3 whenever any storey was requested.
                solver.Objective().SetCoefficient(variable, coefficients[guid] / sum * 3.0);
            }
        }

        private void AddNewKey(Guid storeyGuid)
        {
            var variable = solver.MakeNumVar(0, 100, Guid.NewGuid().ToString());
            storeyVariables.Add(storeyGuid, variable);
            coefficients.Add(storeyGuid, 0);
        }
    }
}
