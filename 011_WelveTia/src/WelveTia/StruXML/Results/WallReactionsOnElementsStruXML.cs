/*
 * Gathers line loads from slab edge-connection results, for plate slabs only, and keeps those of
 * calculated load combinations that appear in the given mapping. Each kept load is given the load
 * case its combination maps to, and its direction is scaled by -1.
 */
using PREFAB.Services.Reactions;

namespace WelveTia.StruXML.Results
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Converters.FEMDesignResults.FixEquilibrium;
    using Domain.DataTransferObject.Enums;
    using Domain.Models.Dimension.Loads.LineLoad;
    using Domain.Models.Dimension.Mark.Slabs;
    using Domain.Services.Element;
    using Domain.Services.LoadCombinations;

    public class WallReactionsOnElementsStruXML
    {
        private readonly ILoadCombinationService loadCombinationService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private Dictionary<Guid, Guid> loadCasesLoadCombination;

        public WallReactionsOnElementsStruXML
        (
            ILoadCombinationService loadCombinationService,
            EdgeConnectionResultSelector edgeConnectionResultSelector
        )
        {
            this.loadCombinationService = loadCombinationService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        }

        public IEnumerable<ILineLoad3D> GetWallReactions(IEnumerable<IElementDefinition<ISlabMark>> slabs, Dictionary<Guid, Guid> inputLoadCasesLoadCombination)
        {
            // Stored in a field so GetForcesInLoadCombination can look up the target load case.
            this.loadCasesLoadCombination = inputLoadCasesLoadCombination;
            var selectedSolidSlabs = slabs.Where(x => x.Mark.Type == ElementType.Plate);
            // Results are gathered once and then queried separately for each combination.
            var bodyResults = this.edgeConnectionResultSelector.GetElementsLoads(selectedSolidSlabs);
            var forces = new List<ILineLoad3D>();
            foreach (var loadCombination in this.loadCombinationService.GetAllCalculated())
            {
                var loadCombinationGuid = loadCombination.Guid;
                // Combinations that are not keys of the mapping contribute nothing.
                if (this.loadCasesLoadCombination.ContainsKey(loadCombinationGuid))
                {
                    forces.AddRange(this.GetForcesInLoadCombination(bodyResults, loadCombinationGuid));
                }
            }
            return forces;
        }

        private IEnumerable<ILineLoad3D> GetForcesInLoadCombination(IEnumerable<DimensionResult3D> results, Guid loadCombinationGuid)
        {
            var forces = new List<ILineLoad3D>();
            foreach (var equilibriumProcessService in results)
            {
                // Only forces for which AnyLoad(2) is true are kept.
                forces.AddRange(equilibriumProcessService.GetAllForce(loadCombinationGuid).Where(x => x.AnyLoad(2)));
            }
            foreach (var force in forces)
            {
                // The indexer cannot miss here, because GetWallReactions only calls this method
                // for guids it checked with ContainsKey.
                force.LoadCaseGuid = this.loadCasesLoadCombination[loadCombinationGuid];
                // Scaling by -1 reverses the sense of each load's direction.
                force.Direction.Scale(-1);
            }
            return forces;
        }
    }
}
