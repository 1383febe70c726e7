/*
 * Runs the plastic optimisation one storey at a time, from the highest storey down, with a single
 * GLOP linear solver built for the whole model. Each pass gathers that storey's shells and
 * anchorages and adds connected shells from lower storeys. It then attaches loads and support
 * forces carried over from earlier passes and hands the storey's element set to the optimisation
 * engine. The fake-support container, the calculated anchorage list and the anchorage dictionary
 * are shared across passes, so the storey order decides which earlier results each storey sees.
 * Models with fewer than two storeys are solved in one pass instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar.Anchorage;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services;
using PREFAB.PlasticOptimization.Services.Builder;
using PREFAB.PlasticOptimization.Services.Builder.Supports;
using PREFAB.PlasticOptimization.Supports;
using WelveTia.Services;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.PlasticOptimization.OptimizationModes
{
    public class OptimizeByStoreyMode : IOptimizeModel
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly FullPlasticModelElementBuilder fullPlasticModelElementBuilder;
        private readonly IPlasticElementsBuilder plasticElementsBuilder;
        private readonly ElementForces elementForces;
        private readonly PlasticSupportBuilder plasticSupportBuilder;
        private readonly IOptimizationEngine optimizationEngine;
        private readonly PlasticResultSaver plasticResultSaver;
        private DialogProgressBoxViewModel dialogProgressBoxViewModel;
        /// <summary>
        /// Per-storey working sets, reassigned on each pass of the storey loop; the private helpers
        /// read plasticShells, so they only make sense during a pass.
        /// </summary>
        private IList<PlasticShellElement> plasticShells;
        private IList<PlasticLineSupport> plasticLineSupports;
        private IList<PlasticPointSupport> plasticPointSupports;
        private IList<PlasticAnchorage> plasticTrusses;

        public OptimizeByStoreyMode(IUnitOfWork unitOfWork, FullPlasticModelElementBuilder fullPlasticModelElementBuilder, IPlasticElementsBuilder plasticElementsBuilder, PlasticSupportBuilder plasticSupportBuilder, IOptimizationEngine optimizationEngine, ElementForces elementForces, PlasticResultSaver plasticResultSaver)
        {
            this.unitOfWork = unitOfWork;
            this.fullPlasticModelElementBuilder = fullPlasticModelElementBuilder;
            this.plasticElementsBuilder = plasticElementsBuilder;
            this.elementForces = elementForces;
            this.plasticSupportBuilder = plasticSupportBuilder;
            this.optimizationEngine = optimizationEngine;
            this.plasticResultSaver = plasticResultSaver;
        }

        public void Optimize()
        {
            elementForces.Initialize();
            Solver solver = Solver.CreateSolver("GLOP");
            // Loosens the solution feasibility tolerance to 0.1 for every solve on this solver.
            solver.SetSolverSpecificParametersAsString("solution_feasibility_tolerance :1e-1");
            // Highest first: storeys at heights 6, 3 and 0 are processed in that order, so each
            // upper storey is solved before the ones below it.
            List<IStorey> storeys = unitOfWork.StoreyRepository.GetAll()
                .OrderByDescending(x => x.Height).ToList();
            // One container for the whole run. It is passed to the engine on every pass and
            // queried for each shell's load on later passes, which is how results from an upper
            // storey reach shells processed afterwards.
            FakeSupportsContainer connectedToShellsContainer = new FakeSupportsContainer();
            PlasticElements plasticModelElements = fullPlasticModelElementBuilder.GetPlasticElements(solver);
            dialogProgressBoxViewModel = Common.InversionOfControl.Base.IoC.UI.GetProgressDialogViewModel("ImportFile",1000);
            while (dialogProgressBoxViewModel == null)
            {
                dialogProgressBoxViewModel = Common.InversionOfControl.Base.IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            }
            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine();
            // With zero or one storey, the full model is optimised once with an empty fake-support
            // container, and the method returns before line support results are added.
            if (storeys.Count < 2)
            {
                optimizationEngine.OptimizeLoadCombinations(plasticModelElements, new FakeSupportsContainer(), plasticModelElements);
                return;
            }

            // Shared with the element builder across passes; the anchorage support forces applied
            // later are limited to anchorages whose truss Guid appears in this list.
            var calculatedTrusses = new List<PlasticAnchorage>();
            AnchorageDictionary anchorageDictionary = new AnchorageDictionary(plasticModelElements.GetAnchorages());
            foreach (IStorey storey in storeys)
            {
                plasticShells = plasticElementsBuilder.GetShells(storey, plasticModelElements);
                plasticTrusses = plasticElementsBuilder.GetAnchorages(plasticShells, plasticModelElements, anchorageDictionary, calculatedTrusses);
                // A storey with no shells and no anchorages is skipped entirely, including its
                // engine call.
                if (plasticShells.Count + plasticTrusses.Count == 0)
                {
                    continue;
                }
                Dictionary<Guid, List<EdgeConnectionWithLineIndex>> fakeEdgeConnections = plasticElementsBuilder.GetFakeEdgeConnections(plasticShells, storey, plasticModelElements);

                plasticLineSupports = plasticSupportBuilder.GetLineSupports();

                var fakePointSupports = plasticElementsBuilder.GetFakePointSupports(
                    anchorageDictionary.GetAnchorages(plasticTrusses.Select(x => x.GetAnchorage().Truss.Element.Guid)).ToList(), 
                    plasticShells, storey, plasticModelElements);

                plasticPointSupports = plasticSupportBuilder.GetPointSupports(fakePointSupports);

                // Each shell receives two loads: the one elementForces holds for its Guid and the
                // one the shared container holds for it from earlier passes.
                foreach (var plasticShellElement in plasticShells)
                {
                    plasticShellElement.AddLoadsFromLineSupports(elementForces.GetLoad(plasticShellElement.GetElementGuid()));

                    plasticShellElement.AddLoadsFromLineSupports(connectedToShellsContainer.GetLoad(plasticShellElement.GetElementGuid()));
                }
                // Built from plasticShells before any shells from below are appended to it.
                List<Guid> shellGuidsConnectedToPrevious = GetConnectedShellsBelow(plasticModelElements, storey.Guid).ToList();
                foreach (PlasticShellElement plasticShellToRemoveEdge in plasticElementsBuilder.GetShells(shellGuidsConnectedToPrevious, plasticShells.Count + 1))
                {
                    // A shell from a lower storey that connects to this storey keeps only the
                    // edges connected to it and joins this pass's shell list.
                    plasticShellToRemoveEdge.RemoveEdgesNotConnectedToStorey(storey);
                    plasticShells.Add(plasticShellToRemoveEdge);
                }

                GetPlasticPointConnectionsFromFakeSupports(anchorageDictionary, calculatedTrusses);

                PlasticElements plasticStoreyElements = new PlasticElements(solver, anchorageDictionary, plasticShells, plasticTrusses, new List<PlasticTruss>(), plasticLineSupports, plasticPointSupports);
                // Limits are set only on shells flagged to use storey-connected edges, and only
                // when a fake edge connection list exists for their element Guid.
                foreach (var plasticShellElement in plasticStoreyElements.GetShellElements().Where(x=>x.OnlyUseEdgesConnectedToStorey))
                {
                    if (fakeEdgeConnections.ContainsKey(plasticShellElement.GetElementGuid()))
                    {
                        plasticShellElement.SetLimits(fakeEdgeConnections[plasticShellElement.GetElementGuid()]);
                    }
                }

                dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().AppendLine("Calculating " + storey.Name);
                optimizationEngine.OptimizeLoadCombinations(plasticStoreyElements, connectedToShellsContainer, plasticModelElements);
            }
            // The line support results are added once every storey is solved.
            plasticResultSaver.AddLineSupportResults();
        }

        /// <summary>
        /// Collects every shell Guid connected to a shell of the current pass, then keeps only
        /// elements sitting on a storey below guidStorey, dropping those on the same or higher
        /// storeys. First throws if a pass shell is missing from the full model.
        /// </summary>
        private IEnumerable<Guid> GetConnectedShellsBelow(PlasticElements plasticElements, Guid guidStorey)
        {
            HashSet<Guid> connectedShellGuids = new HashSet<Guid>();
            foreach (PlasticShellElement plasticShellElement in this.plasticShells)
            {
                var shellElement = plasticElements.GetShellElements().First(x => x.GetElementGuid() == plasticShellElement.GetElementGuid());
                foreach (Guid connectedGuid in shellElement.ConnectedShellGuids())
                {
                    connectedShellGuids.Add(connectedGuid);
                }
            }

            var storeysBelow = unitOfWork.StoreyRepository.GetStoreysBelow(guidStorey).ToDictionary(x => x.Guid, x => x);
            var connectedShells = new List<Guid>();
            foreach (var element in unitOfWork.ElementRepository.Get(connectedShellGuids))
            {
                if (storeysBelow.ContainsKey(element.Storey))
                {
                    connectedShells.Add(element.Guid);
                }
            }
            return connectedShells;
        }

        private void GetPlasticPointConnectionsFromFakeSupports(AnchorageDictionary anchorageDictionary, List<PlasticAnchorage> calculatedTrusses)
        {
            // For every shell in the pass, each anchorage that connects to any shell of the pass
            // and is already in calculatedTrusses adds one support force per calculated load
            // combination. That force is the negated force the anchorage gives this shell about
            // the origin.
            List<Guid> shellGuids = plasticShells.Select(x => x.GetShell().Element.Guid).ToList();
            foreach (PlasticShellElement plasticShellElement in plasticShells)
            {
                var anchorages = anchorageDictionary.GetConnectedToShells(shellGuids).Where(x=>calculatedTrusses.Select(t=>t.GetAnchorage().Truss.Element.Guid).Contains(x.Truss.Element.Guid)).ToList();
                foreach (IAnchorage anchorage in anchorages)
                {
                    Dictionary<Guid, Forces3D> fakeForcesToElement = new Dictionary<Guid, Forces3D>();
                    // Dictionary.Add throws if the repository yields the same load-combination
                    // Guid twice.
                    foreach (Guid loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x=>x.Guid))
                    {
                        fakeForcesToElement.Add(loadCombination, anchorage.GetForceToElementAroundOrigo(plasticShellElement.GetElementGuid(), loadCombination).Scale(-1));
                    }

                    plasticShellElement.ForcesOnElement.AddSupportForce(fakeForcesToElement);
                }
            }
        }
    }
}
