/*
 * Optimises the whole model in one pass. It builds all plastic elements with a single GLOP linear
 * solver whose feasibility tolerance is loosened to 0.1, then hands them to the engine with an
 * empty fake-support container and the same element set as the full-model argument. No storey
 * splitting or carried-over loads are involved.
 */
using Domain.Services;
using Domain.Services.StruXML;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Supports;

namespace PREFAB.PlasticOptimization.OptimizationModes
{
    public class OptimizeFullModelMode : IOptimizeModel
    {
        private readonly FullPlasticModelElementBuilder fullPlasticModelElementBuilder;
        private readonly IOptimizationEngine optimizationEngine;

        public OptimizeFullModelMode(FullPlasticModelElementBuilder fullPlasticModelElementBuilder, IOptimizationEngine optimizationEngine, IStruXMLExport struXMLExport)
        {
            this.fullPlasticModelElementBuilder = fullPlasticModelElementBuilder;
            this.optimizationEngine = optimizationEngine;
        }

        public void Optimize()
        {
            Solver solver = Solver.CreateSolver("GLOP");
            solver.SetSolverSpecificParametersAsString("solution_feasibility_tolerance :1e-1");

            PlasticElements plasticModelElements = fullPlasticModelElementBuilder.GetPlasticElements(solver);
            optimizationEngine.OptimizeLoadCombinations(plasticModelElements, new FakeSupportsContainer(), plasticModelElements);
        }
    }
}
