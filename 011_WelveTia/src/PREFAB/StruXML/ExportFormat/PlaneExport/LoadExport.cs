/*
 * Filters the line loads gathered for each exported element so that a load reaching the export
 * through more than one element is written only once. The anchorage lookup is built once in the
 * constructor from the truss elements known at that point. LoadsToExport then checks each load
 * against that lookup and the element repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using Ninject;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class LoadExport: ILoadExport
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
            var elementGuidSet = new HashSet<Guid>(elementGuids);
            Dictionary<Guid, List<ILineLoad3D>> result = new Dictionary<Guid, List<ILineLoad3D>>();
            foreach (var kvp in loadsOriginateKeyDictionary)
            {
                // Entries whose key element is not exported are left out of the result entirely.
                if (elementGuidSet.Contains(kvp.Key))
                {
                    var ele = unitOfWork.ElementRepository.Get(kvp.Key);
                    var originatePlane = ele?.GetPlane();
                    // A load is kept when it belongs to the key element, when its assigned element
                    // is not in the repository, or when its assigned element is not exported. A
                    // load on a truss is dropped only if both connected elements are exported. A
                    // load on another exported element is dropped only if that element lies in the
                    // same plane as the key element.
                    var uniqueLoads = kvp.Value.Where(load =>
                    {
                        if (load.AssignedToElementGuid == kvp.Key) return true;

                        var loadElement = unitOfWork.ElementRepository.Get(load.AssignedToElementGuid);
                        if (loadElement == null) return true;

                        var anchorage = anchorageDictionary.GetAnchorage(load.AssignedToElementGuid);
                        if (anchorage != null)
                        {
                            if (elementGuidSet.Contains(anchorage.StartConnectedElementGuid) &&
                                elementGuidSet.Contains(anchorage.EndConnectedElementGuid))
                            {
                                return false;
                            }

                            return true;
                        }

                        if (!elementGuidSet.Contains(load.AssignedToElementGuid)) return true;
                        return !loadElement.GetPlane().Equals(originatePlane);
                    }).ToList();
                    
                    result[kvp.Key] = uniqueLoads;
                }
            }
            return result;
        }
    }
}
