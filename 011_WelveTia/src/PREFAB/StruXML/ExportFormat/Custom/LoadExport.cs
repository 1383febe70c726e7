/*
 * Picks which line loads to export for a set of elements. Only dictionary entries whose origin key
 * is in the set are kept, and each of their loads passes or fails a per-load rule. The anchorage
 * dictionary is built once, in the constructor, from the rebar truss elements present then, so
 * later anchorage changes are not seen by this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.StruXML.ExportFormat.Custom
{
    public class LoadExport : ILoadExport
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly AnchorageDictionary anchorageDictionary;
        public LoadExport(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;

            anchorageDictionary = new AnchorageDictionary(elementJoinedMarkService.GetRebarTrussElements());
        }

        public Dictionary<Guid, List<ILineLoad3D>> LoadsToExport(Dictionary<Guid, List<ILineLoad3D>> loadsOriginateKeyDictionary, IEnumerable<Guid> elementGuids)
        {
            // The set gives constant-time lookups for the many membership checks below, and
            // duplicate guids collapse.
            var elementGuidSet = new HashSet<Guid>(elementGuids);
            var matchingLoads = new Dictionary<Guid, List<ILineLoad3D>>(); // LoadOriginKey => Loads to export

            foreach (var kvp in loadsOriginateKeyDictionary)
            {
                var originElementGuid = kvp.Key;

                if (elementGuidSet.Contains(originElementGuid))
                {
                    var matchingLineLoadsDeadLoad = kvp.Value.Where(load =>
                    {
                        // Rules run in order. A load on the origin element itself is kept. A load
                        // whose assigned element no longer exists is kept. A load on an anchored
                        // element is dropped only when both connected elements are in the set. Any
                        // other load is dropped when its element is in the set. Example: with set
                        // {A, B, C}, origin A and anchorage B–C, the load is dropped; with
                        // anchorage B–D it is kept.
                        if (load.AssignedToElementGuid == kvp.Key)
                            return true;

                        if (unitOfWork.ElementRepository.Get(load.AssignedToElementGuid) == null)
                            return true;

                        var anchorage = anchorageDictionary.GetAnchorage(load.AssignedToElementGuid);

                        if (anchorage != null)
                        {
                            if (elementGuidSet.Contains(anchorage.StartConnectedElementGuid) && elementGuidSet.Contains(anchorage.EndConnectedElementGuid))
                                return false;

                            return true;
                        }

                        // Conventional anchorage rebar
                        if (!elementGuidSet.Contains(load.AssignedToElementGuid))
                            return true;

                        return false;
                    }).ToList();

                    // An origin in the set whose loads are all filtered out still gets an entry
                    // with an empty list. Origins outside the set get no entry.
                    matchingLoads[originElementGuid] = matchingLineLoadsDeadLoad;
                }
            }

            return matchingLoads;
        }
    }
}
