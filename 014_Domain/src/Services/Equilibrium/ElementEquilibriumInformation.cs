/*
 * Groups loads by element and load case so that per-element force and moment sums can be taken for
 * the load cases of a load combination. Instances are made only through a staged builder: each
 * setter returns the next stage interface, so calls go Covers, Loads, LoadCombinations and then
 * Build. The constructor creates an empty bucket for each cover element and then routes each load
 * into it, first resolving internal mark guids through an optional map. LoadCombinationLoadCase
 * then reads one bucket. LoadCombinationError separately records, for a set of elements, the force
 * error and the equilibrium flag of each load combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Services.Element;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Services.Equilibrium
{
    public class ElementEquilibriumInformation
    {
        private readonly List<IElementDefinition<ICoverMark>> covers;
        private readonly List<ILoadCombination> loadCombinations;

        /// <summary>
        /// The outer key is the element guid and the inner key is the load case guid. Outer keys
        /// exist only for cover elements.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Guid, List<ILoad>>> loadsPerLoadCaseOnElement;

        private ElementEquilibriumInformation(Builder builder)
        {
            covers = builder.covers;
            loadCombinations = builder.loadCombinations;

            //Setup the dictionary structure.
            loadsPerLoadCaseOnElement = new Dictionary<Guid, Dictionary<Guid, List<ILoad>>>();
            // Buckets must exist before loads are routed, because ResolveElementGuid checks these
            // keys. A duplicate element guid among the covers makes Add throw ArgumentException.
            foreach (var guid in covers.Select(x => x.Element.Guid))
            {
                loadsPerLoadCaseOnElement.Add(guid, new Dictionary<Guid, List<ILoad>>());
            }

            foreach (var load in builder.loads)
            {
                var key = ResolveElementGuid(load.AssignedToElementGuid, builder.internalMarkToElementGuidMap);
                // A load whose element, even after resolution, is not a cover is skipped without
                // error.
                if (!loadsPerLoadCaseOnElement.TryGetValue(key, out var byLoadCase))
                    continue;

                if (!byLoadCase.TryGetValue(load.LoadCaseGuid, out var loadList))
                {
                    loadList = new List<ILoad>();
                    byLoadCase.Add(load.LoadCaseGuid, loadList);
                }
                loadList.Add(load);
            }
        }

        /// <summary>
        /// This is the only way to create an instance, because the constructor is private. The
        /// builder is returned as its first stage.
        /// </summary>
        public static IEquilibriumInformationCovers NewEquilibriumInformation()
        {
            return new Builder();
        }

        /// <summary>
        /// Both getters return the builder's lists themselves, not copies, so a caller's changes to
        /// them are seen here.
        /// </summary>
        public List<ILoadCombination> GetLoadCombinations() => loadCombinations;
        public List<IElementDefinition<ICoverMark>> GetElements() => covers;

        /// <summary>
        /// Sums the loads of one load case on one element, each scaled by the coefficient. An
        /// element guid that is not a cover makes the indexer throw KeyNotFoundException. If the
        /// load case has no loads on that element, zero force and zero moment are returned.
        /// Example: a coefficient of 1.5 and one force of (0,0,-10) give a resultant of (0,0,-15).
        /// </summary>
        public Forces3D LoadCombinationLoadCase(Guid loadCombinationLoadCaseGuid, double coefficient,
            Point3D momentAround, Guid elementGuid)
        {
            var resultingLoadSum = new Point3D();
            var momentSum = new Point3D();
            if (!loadsPerLoadCaseOnElement[elementGuid].TryGetValue(loadCombinationLoadCaseGuid, out var loadList))
                return new Forces3D(resultingLoadSum, momentSum);

            foreach (var load in loadList)
            {
                //Look at the load type. We only want to calculate for forces
                if (load.LoadType == LoadType.Force)
                    resultingLoadSum.Add(load.GetResultantVector().Scale(coefficient));

                // Every load adds its moment, whatever its type. Only the resultant vector is
                // limited to forces.
                momentSum.Add(load.GetMomentAroundPoint(momentAround).Scale(coefficient));
            }

            return new Forces3D(resultingLoadSum, momentSum);
        }

        /// <summary>
        /// Resolves the element guid for a given assignedToElementGuid
        /// </summary>
        /// <param name="assignedToElementGuid"></param>
        /// <param name="internalMarkToElementGuidMap"></param>
        /// <returns>The resolved element guid, or assignedToElementGuid if it cannot be resolved</returns>
        private Guid ResolveElementGuid(Guid assignedToElementGuid,
            Dictionary<Guid, Guid> internalMarkToElementGuidMap)
        {
            
            // A guid that is already a cover element wins over any map entry with the same key.
            if (loadsPerLoadCaseOnElement.ContainsKey(assignedToElementGuid))
            {
                return assignedToElementGuid;
            }

            // The map is null when the builder never received one. Otherwise a mark guid maps to
            // the guid of its element.
            if (internalMarkToElementGuidMap != null && internalMarkToElementGuidMap.TryGetValue(assignedToElementGuid, out var elementGuid)) 
                return elementGuid;

            // An unresolved guid is returned unchanged, and the constructor then finds no bucket
            // for it and drops the load.
            return assignedToElementGuid;
        }

        /// <summary>
        /// The fields are internal so that the outer constructor can read them directly.
        /// </summary>
        private class Builder : IEquilibriumInformationCovers, IEquilibriumInformationLoads,
            IEquilibriumInformationLoadCombinations, IEquilibriumInformationBuild
        {
            internal List<IElementDefinition<ICoverMark>> covers;
            internal List<ILoad> loads;
            internal List<ILoadCombination> loadCombinations;
            /// <summary>
            /// Stays null unless InternalMarkToElementGuidMap is called.
            /// </summary>
            internal Dictionary<Guid, Guid> internalMarkToElementGuidMap;

            public IEquilibriumInformationLoads Covers(IEnumerable<IElementDefinition<ICoverMark>> inputCovers)
            {
                // ToList copies the sequence at call time, so later changes to the source are not
                // seen.
                covers = inputCovers.ToList();
                return this;
            }

            public IEquilibriumInformationLoadCombinations Loads(IEnumerable<ILoad> inputLoads)
            {
                loads = inputLoads.ToList();
                return this;
            }

            public IEquilibriumInformationBuild LoadCombinations(IEnumerable<ILoadCombination> inputLoadCombinations)
            {
                loadCombinations = inputLoadCombinations.ToList();
                return this;
            }

            public IEquilibriumInformationBuild InternalMarkToElementGuidMap(
                Dictionary<Guid, Guid> inputInternalMarkToElementGuidMap)
            {
                // The dictionary is kept by reference, not copied.
                internalMarkToElementGuidMap = inputInternalMarkToElementGuidMap;
                return this;
            }

            public ElementEquilibriumInformation Build()
            {
                // All grouping happens in the constructor. Calling Build twice gives two objects
                // that share the same lists.
                return new ElementEquilibriumInformation(this);
            }
        }
    }

    /// <summary>
    /// Collects, for one or more elements, the force error and the equilibrium flag of each load
    /// combination, keyed by the load combination guid.
    /// </summary>
    public class LoadCombinationError
    {
        private readonly List<Guid> elementGuids;
        /// <summary>
        /// Mirrors elementGuids for constant-time ContainsElement lookups, while the list keeps the
        /// given order and any duplicates.
        /// </summary>
        private readonly HashSet<Guid> elementGuidSet;
        private readonly Dictionary<Guid, Forces3D> sumForces = new Dictionary<Guid, Forces3D>();
        private readonly Dictionary<Guid, bool> inEquilibrium = new Dictionary<Guid, bool>();

        public LoadCombinationError(Guid elementGuid)
        {
            this.elementGuids = new List<Guid>{elementGuid};
            elementGuidSet = new HashSet<Guid>(elementGuids);
        }

        public LoadCombinationError(IEnumerable<Guid> elementGuids)
        {
            this.elementGuids = elementGuids.ToList();
            elementGuidSet = new HashSet<Guid>(this.elementGuids);

        }

        public bool ContainsElement(Guid elementGuid)
        {
            return elementGuidSet.Contains(elementGuid);
        }
        /// <summary>
        /// Returns false while nothing has been added.
        /// </summary>
        public bool AnyLoadCombinationNotInEquilibrium() => inEquilibrium.Values.Any(x => !x);

        /// <summary>
        /// Tells if a load combination is in equilibrium
        /// </summary>
        /// <param name="loadCombinationGuid"></param>
        /// <returns>Returns true if in equilibrium. Else false</returns>
        public bool IsInEquilibrium(Guid loadCombinationGuid) => inEquilibrium[loadCombinationGuid];

        /// <summary>
        /// Gets all load combination guids that has errors
        /// </summary>
        /// <returns></returns>
        public List<Guid> GetLoadCombinationGuidsWithErrors() =>
            inEquilibrium.Where(x => !x.Value).Select(x => x.Key).ToList();

        /// <summary>
        /// Gets the elements included in this load combination error
        /// </summary>
        /// <returns></returns>
        public List<Guid> GetElements() => elementGuids;

        /// <summary>
        /// Gets the forces of a given load combination
        /// </summary>
        /// <param name="loadCombinationGuid">The load combination guid to get the forces of</param>
        /// <returns></returns>
        public Forces3D GetError(Guid loadCombinationGuid) => sumForces[loadCombinationGuid];

        /// <summary>
        /// Gets all forces from all load combinations
        /// </summary>
        /// <returns></returns>
        public List<Forces3D> GetForces() => sumForces.Select(x => x.Value).ToList();

        /// <summary>
        /// Adds a load combination with its error
        /// </summary>
        /// <param name="loadCombinationGuid"></param>
        /// <param name="error"></param>
        /// <param name="isInEquilibrium">If this load combination is in equilibrium or not</param>
        /// <returns></returns>
        public LoadCombinationError Add(Guid loadCombinationGuid, Forces3D error, bool isInEquilibrium)
        {
            // Adding the same load combination twice throws at the first dictionary, before the
            // second one changes, so the two dictionaries keep the same keys.
            sumForces.Add(loadCombinationGuid, error);
            inEquilibrium.Add(loadCombinationGuid, isInEquilibrium);
            return this;
        }
    }
}
