/*
 * Collects, for each shell element flagged OnlyUseEdgesConnectedToStorey, the edge force and
 * moment it carries from fake supports, scaled by -1, and files them by element GUID and then by
 * load-combination GUID. SaveLoadsFromFakeSupports and AddLineLoadsToDictionary do the same work.
 * A repeated call for the same element and combination passes the new load to the stored entry's
 * Add instead of replacing it. GetLoad reads the stored loads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Supports
{
    public class FakeSupportsContainer
    {
        /// <summary>
        /// Outer key is the element GUID and inner key the load-combination GUID; entries last for
        /// the container's lifetime and nothing here removes them.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Guid, Forces3D>> fakeEdgeLoads = new Dictionary<Guid, Dictionary<Guid, Forces3D>>();

        public void SaveLoadsFromFakeSupports(PlasticElements plasticElements)
        {
            AddLineLoadsToDictionary(plasticElements);
        }

        public Dictionary<Guid, Forces3D> GetLoad(Guid elementGuid)
        {
            // Returns null, not an empty dictionary, for elements that never had fake edge loads,
            // so callers must null-check.
            if (!fakeEdgeLoads.ContainsKey(elementGuid))
            {
                return null;
            }

            return fakeEdgeLoads[elementGuid];
        }

        public void AddLineLoadsToDictionary(PlasticElements plasticElements)
        {
            // Every load stored in one call goes under the first shell's load combination;
            // Guid.Empty remains only when there are no shells, and then the loop below has
            // nothing to do.
            Guid guid = Guid.Empty;
            if (plasticElements.GetShellElements().Any())
            {
                PlasticShellElement shellElement = plasticElements.GetShellElements().First();
                guid = shellElement.GetLoadCombination().Guid;
            }

            foreach (PlasticShellElement fakeShellSupport in plasticElements.GetShellElements()
                         .Where(x => x.OnlyUseEdgesConnectedToStorey))
            {
                // Force and moment about the origin are scaled by -1, so the stored value has the
                // opposite sign of what the fake edge carries.
                Forces3D edgeLoad = new Forces3D(
                    fakeShellSupport.GetFakeEdgeForceOnElement(),
                    fakeShellSupport.GetFakeEdgeMomentAroundPoint(new Point3D())
                ).Scale(-1);

                if (!fakeEdgeLoads.ContainsKey(fakeShellSupport.GetElementGuid()))
                {
                    fakeEdgeLoads.Add(fakeShellSupport.GetElementGuid(), new Dictionary<Guid, Forces3D>());
                }

                // A later call for the same element and combination reaches this branch instead of
                // throwing on a duplicate key.
                if (fakeEdgeLoads[fakeShellSupport.GetElementGuid()].ContainsKey(guid))
                {
                    fakeEdgeLoads[fakeShellSupport.GetElementGuid()][guid].Add(edgeLoad);
                }
                else
                {
                    fakeEdgeLoads[fakeShellSupport.GetElementGuid()].Add(guid, edgeLoad);
                }
            }
        }
    }
}
