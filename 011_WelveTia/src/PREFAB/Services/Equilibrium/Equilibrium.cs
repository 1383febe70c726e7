/*
 * Collects shell elements and the point, line and surface loads, load combinations and anchorages
 * acting on them, then passes them as one bundle to an injected equilibrium control, which returns
 * per-combination errors. CheckShells must run first: it resets all collected state and creates an
 * empty load list for each element, which the Add methods then fill in any order and AllLoads
 * later reads. A load is matched to an element either by the element's own Guid or by an internal
 * Guid of that element's mark. Every Add method returns the same instance, so calls can be
 * chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Equilibrium;
using Domain.Services.LoadCombinations;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.Services.Equilibrium
{
    [UsedImplicitly]
    public class Equilibrium : IEquilibrium, IAddLoads
    {
        private readonly IElementEquilibriumControl elementEquilibriumControl;
        private readonly Dictionary<Guid, List<IPointLoad>> pointLoadsOnElement = new Dictionary<Guid, List<IPointLoad>>();
        private readonly Dictionary<Guid, List<ILineLoad3D>> lineLoadsOnElement = new Dictionary<Guid, List<ILineLoad3D>>();
        private readonly Dictionary<Guid, List<ISurfaceLoad3D>> surfaceLoadsOnElement = new Dictionary<Guid, List<ISurfaceLoad3D>>();
        private readonly List<IAnchorage> anchorages = new List<IAnchorage>();
        private readonly List<ILoadCombination> loadCombinations = new List<ILoadCombination>();
        private List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shells;
        /// <summary>
        /// Maps each internal Guid of a shell's mark to that shell's element Guid;
        /// GetElementLoadList uses it as a fallback, and it is also passed on to the control.
        /// </summary>
        private Dictionary<Guid, Guid> internalMarkToElementGuidMap = new Dictionary<Guid, Guid>();

        public Equilibrium(IElementEquilibriumControl elementEquilibriumControl)
        {
            this.elementEquilibriumControl = elementEquilibriumControl;
        }

        public IAddLoads CheckShells(IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shells)
        {
            // The list is copied so that AllLoads and BuildEquilibriumInformation see the same
            // shells even if the caller's sequence changes later.
            this.shells = shells.ToList();

            // Clearing here discards anything added earlier, so the same instance can be reused
            // for another set of shells.
            anchorages.Clear();
            pointLoadsOnElement.Clear();
            lineLoadsOnElement.Clear();
            surfaceLoadsOnElement.Clear();
            loadCombinations.Clear();

            internalMarkToElementGuidMap = new Dictionary<Guid, Guid>();

            foreach (var cover in this.shells)
            {
                // Dictionary.Add throws if two shells share an element Guid, so element Guids must
                // be unique.
                pointLoadsOnElement.Add(cover.Element.Guid, new List<IPointLoad>());
                lineLoadsOnElement.Add(cover.Element.Guid, new List<ILineLoad3D>());
                surfaceLoadsOnElement.Add(cover.Element.Guid, new List<ISurfaceLoad3D>());

                foreach (var internalGuid in cover.Mark.GetInternalGuids())
                {
                    // The indexer overwrites existing entries, so if several marks list the same
                    // internal Guid, the last shell wins.
                    internalMarkToElementGuidMap[internalGuid] = cover.Element.Guid;
                }
            }

            return this;
        }

        public IAddLoads AddPointLoads(IEnumerable<IPointLoad> pointLoads)
        {
            AddLoadsToElements(pointLoads, pointLoadsOnElement);
            return this;
        }

        public IAddLoads AddLineLoads(IEnumerable<ILineLoad3D> lineLoads)
        {
            AddLoadsToElements(lineLoads, lineLoadsOnElement);
            return this;
        }

        public IAddLoads AddSurfaceLoads(IEnumerable<ISurfaceLoad3D> surfaceLoads)
        {
            AddLoadsToElements(surfaceLoads, surfaceLoadsOnElement);
            return this;
        }

        public IAddLoads AddLoadCombinations(IEnumerable<ILoadCombination> inputLoadCombinations)
        {
            loadCombinations.AddRange(inputLoadCombinations);
            return this;
        }

        public IAddLoads AddAnchorages(IEnumerable<IAnchorage> inputAnchorages)
        {
            anchorages.AddRange(inputAnchorages);
            return this;
        }

        public List<LoadCombinationError> LoadCombinationEquilibriumInformation()
        {
            // Input must come before the query, because the control keeps the information it was
            // given and evaluates from it.
            elementEquilibriumControl.Input(BuildEquilibriumInformation());

            return elementEquilibriumControl.LoadCombinationEquilibriumInformation();
        }

        private void AddLoadsToElements<T>(IEnumerable<T> loads, Dictionary<Guid, List<T>> loadsOnElement) where T : ILoad
        {
            foreach (var load in loads)
            {
                // A load whose target Guid matches neither an element nor a mapped internal Guid
                // gets a null list and is silently skipped, including every load added before
                // CheckShells.
                var elementLoadList = GetElementLoadList(loadsOnElement, load.AssignedToElementGuid);
                elementLoadList?.Add(load);
            }
        }

        /// <summary>
        /// A direct match on an element Guid is tried first. For example, a load assigned to an
        /// internal Guid of a mark goes into the list of the element that owns that mark.
        /// </summary>
        private List<T> GetElementLoadList<T>(Dictionary<Guid, List<T>> loadsOnElement, Guid assignedToElementGuid)
        {
            if (loadsOnElement.TryGetValue(assignedToElementGuid, out var directLoads))
            {
                return directLoads;
            }

            if (internalMarkToElementGuidMap.TryGetValue(assignedToElementGuid, out var elementGuid) &&
                loadsOnElement.TryGetValue(elementGuid, out var indirectLoads))
            {
                return indirectLoads;
            }

            return null;
        }

        private ElementEquilibriumInformation BuildEquilibriumInformation() =>
            ElementEquilibriumInformation.NewEquilibriumInformation().Covers(shells).Loads(AllLoads()).LoadCombinations(loadCombinations)
                .InternalMarkToElementGuidMap(internalMarkToElementGuidMap).Build();

        private List<ILoad> AllLoads()
        {
            // Loads are gathered in shell order, with point, then line, then surface loads.
            // Indexing with [x] relies on CheckShells having created a list for each shell.
            var elements = shells.Select(x => x.Element.Guid).ToList();
            var allLoads = new List<ILoad>();
            allLoads.AddRange(elements.SelectMany(x => pointLoadsOnElement[x]));
            allLoads.AddRange(elements.SelectMany(x => lineLoadsOnElement[x]));
            allLoads.AddRange(elements.SelectMany(x => surfaceLoadsOnElement[x]));
            // Anchorage dead loads are added for every anchorage, with no filtering by element.
            allLoads.AddRange(anchorages.SelectMany(x => x.DeadLoads()));

            return allLoads;
        }
    }
}
