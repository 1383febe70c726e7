/*
 * Groups a given set of shells into clusters that touch each other. The public UnconnectedShell
 * first asks the IoC-resolved builder for the shell elements, wraps them in a PlasticElements with
 * empty anchorage, truss and support lists, and indexes the shell elements by guid. It then grows
 * each cluster outward from an unvisited shell. Get afterwards returns the definitions of the
 * shells loaded by the last call, or an empty array before any call. For example, shells A and B
 * joined to each other, plus a lone C, give [{A,B},{C}].
 */
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using PREFAB.PlasticOptimization.Services.Builder;

namespace PREFAB.PlasticOptimization.Elements
{
    public class IndependentShells
    {
        /// <summary>
        /// Never cleared, so clusters from earlier calls stay in the result, and shells already in
        /// them are skipped on later calls.
        /// </summary>
        private readonly List<HashSet<System.Guid>> list = new List<HashSet<System.Guid>>();
        protected Dictionary<System.Guid, PlasticShellElement> Shells;
        private PlasticElements                                elements;
        public IndependentShells() { }

        public IEnumerable<IEnumerable<System.Guid>> UnconnectedShell(IEnumerable<System.Guid> shells)
        {
            var                                      enumerable = shells.ToList();
            var                                      element    = IoC.Get<IPlasticElementsBuilder>().GetShells(enumerable);
            elements = new PlasticElements(null, null, element, new List<PlasticAnchorage>(), new List<PlasticTruss>(), new List<PlasticLineSupport>(), new List<PlasticPointSupport>());
            Shells   = elements.GetShellElements().ToDictionary(x => x.GetElementGuid(), x => x);
            return UnconnectedShell();
        }

        public IEnumerable<IElementDefinition<ICoverMark>> Get()
        {
            if (elements != null)
                return elements.GetShellElements().Select(x => x.GetShell());
            return new IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>[] { }; 
        }

        private IEnumerable<IEnumerable<System.Guid>> UnconnectedShell()
        {
            foreach (var kvp in Shells)
            {
                var elementGuid = kvp.Key;
                // A shell already placed in a cluster was reached from an earlier seed, so
                // starting from it again would only repeat that cluster.
                if (ElementIsAdded(elementGuid))
                    continue;
                HashSet<System.Guid> connectedElements1 = new HashSet<System.Guid>() { elementGuid };
                var elementsList = connectedElements1.ToList();
                // Every guid that ConnectedShellGuids returns must be a key of Shells, or the
                // indexer throws. The list is rebuilt whenever the set grows, so newly reached
                // shells are expanded in turn until no new neighbours appear.
                for (var i = 0; i < elementsList.Count; i++)
                {
                    var elementCount = connectedElements1.Count;
                    connectedElements1.UnionWith(Shells[elementsList[i]].ConnectedShellGuids());
                    if (connectedElements1.Count != elementCount)
                        elementsList = connectedElements1.ToList();
                }
                list.Add(connectedElements1);
            }
            return list;
        }

        /// <summary>
        /// A linear scan over all clusters found so far.
        /// </summary>
        private bool ElementIsAdded(System.Guid elementGuid)
        {
            foreach (var guids in list)
                if (guids.Contains(elementGuid))
                    return true;
            return false;
        }
    }
}
