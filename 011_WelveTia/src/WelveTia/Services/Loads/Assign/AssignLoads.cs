/*
 * Attaches loads to model elements and moves loads that point at internal panels onto the element
 * that owns the panel. The three Assign calls are passed to their type-specific assigners.
 * ReassignInternalPanelLoads builds a map from internal panel Guid to the owning element's Guid.
 * It then rewrites AssignedToElementGuid in place on surface, line, point, cover line and cover
 * point loads, and afterwards refreshes each of those five repositories.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Loads;
using PREFAB.Services.Loads.Assign;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Services.Loads.Assign
{
    public class AssignLoads : IAssignLoads
    {
        private readonly AssignSurfaceLoads assignSurfaceLoads;
        private readonly AssignLineLoads assignLineLoads;
        private readonly AssignPointLoads assignPointLoads;
        private readonly IUnitOfWork unitOfWork;

        public AssignLoads(AssignLineLoads assignLineLoads, AssignPointLoads assignPointLoads, AssignSurfaceLoads assignSurfaceLoads, IUnitOfWork unitOfWork)
        {
            this.assignLineLoads = assignLineLoads;
            this.assignPointLoads = assignPointLoads;
            this.assignSurfaceLoads = assignSurfaceLoads;
            this.unitOfWork = unitOfWork;
        }

        public void ReassignInternalPanelLoads()
        {
            Dictionary<Guid, Guid> internalPanelToElementGuidMap = BuildInternalPanelToElementGuidMap();
            // Without any internal panel there is nothing to rewrite, so the return skips both the
            // rewrites and the repository refreshes.
            if (!internalPanelToElementGuidMap.Any())
            {
                return;
            }

            ReassignLoads(unitOfWork.SurfaceLoadRepository.GetAll(), internalPanelToElementGuidMap);
            ReassignLoads(unitOfWork.LineLoadRepository.GetAll(), internalPanelToElementGuidMap);
            ReassignLoads(unitOfWork.PointLoadRepository.GetAll(), internalPanelToElementGuidMap);
            ReassignLoads(unitOfWork.CoverLineLoadRepository.GetAll(), internalPanelToElementGuidMap);
            ReassignLoads(unitOfWork.CoverPointLoadRepository.GetAll(), internalPanelToElementGuidMap);

            // The refreshes run only after all five load types have been rewritten, one call per
            // repository that was touched.
            unitOfWork.SurfaceLoadRepository.RefreshPerformanceDictionary();
            unitOfWork.LineLoadRepository.RefreshPerformanceDictionary();
            unitOfWork.PointLoadRepository.RefreshPerformanceDictionary();
            unitOfWork.CoverLineLoadRepository.RefreshPerformanceDictionary();
            unitOfWork.CoverPointLoadRepository.RefreshPerformanceDictionary();
        }

        public void SurfaceLoads()
            => assignSurfaceLoads.Assign();

        public void LineLoads()
            => assignLineLoads.Assign();

        public void PointLoads()
            => assignPointLoads.Assign();

        /// <summary>
        /// Skips panel marks that have no element. Loads assigned to their internal panels keep
        /// their current Guid. If two marks list the same internal panel Guid, the mark processed
        /// later wins.
        /// </summary>
        private Dictionary<Guid, Guid> BuildInternalPanelToElementGuidMap()
        {
            var internalPanelToElementGuidMap = new Dictionary<Guid, Guid>();
            IEnumerable<IPanelMark> panelMarks = unitOfWork.PanelRepository.GetAll();
            foreach (IPanelMark panelMark in panelMarks)
            {
                IElement element = unitOfWork.ElementRepository.GetElementWithMark(panelMark.Guid);
                if (element == null)
                {
                    continue;
                }

                foreach (IInternalPanel internalPanel in panelMark.InternalPanels)
                {
                    internalPanelToElementGuidMap[internalPanel.Guid] = element.Guid;
                }
            }

            return internalPanelToElementGuidMap;
        }

        /// <summary>
        /// Changes each matching load object directly and returns nothing. A load whose
        /// AssignedToElementGuid is not an internal panel key keeps its value. So a load that
        /// already points at an element is left alone, unless that Guid also appears as an internal
        /// panel key.
        /// </summary>
        private static void ReassignLoads<T>(IEnumerable<T> loads, Dictionary<Guid, Guid> internalPanelToElementGuid)
            where T : ILoad
        {
            foreach (T load in loads)
            {
                if (internalPanelToElementGuid.TryGetValue(load.AssignedToElementGuid, out Guid elementGuid))
                {
                    load.AssignedToElementGuid = elementGuid;
                }
            }
        }
    }
}
