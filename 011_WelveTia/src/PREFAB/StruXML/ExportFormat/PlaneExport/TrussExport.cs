/*
 * Selects the truss bar elements to export: only those whose anchorage connects at both ends to
 * shells in the exported set.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class TrussExport: ITrussExport
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public TrussExport(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }
        public List<IElementDefinition<IBarMark>> TrussesToExport(IEnumerable<Guid> shellElementGuids)
        {
            var result = new List<IElementDefinition<IBarMark>>();
            // The set makes each end check a single lookup while looping over all trusses.
            var shellElementGuidsSet = new HashSet<Guid>(shellElementGuids);
            foreach (var anchorage in elementJoinedMarkService.GetRebarTrussElements())
            {
                // A truss attached to only one exported shell, or to none, is left out.
                if (shellElementGuidsSet.Contains(anchorage.StartConnectedElementGuid) && shellElementGuidsSet.Contains(anchorage.EndConnectedElementGuid))
                {
                    result.Add(anchorage.Truss);
                }
            }
            return result;
        }
    }
}
