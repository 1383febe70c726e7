/*
 * Gathers the loads on the edge connections of the given plates, passes them with the plate guids
 * to the load exporter, and flattens the exporter's per-element dictionary into one list. Each
 * load is rewritten for export. Its comment becomes the name of the element or line support it
 * came from, and it is reassigned to the element it is keyed under. Its load case becomes the
 * reaction load case derived from its load combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.Services.LineResults;
using PREFAB.StruXML.ExportFormat;

namespace WelveTia.StruXML.Results {
	public class WallReactionsStruXML {
		private readonly IUnitOfWork unitOfWork;
		private readonly GetLoadsOnEdgeConnections getLoadsOnEdgeConnections;
		private readonly ILoadExport loadExport;
		public WallReactionsStruXML(IUnitOfWork unitOfWork, GetLoadsOnEdgeConnections getLoadsOnEdgeConnections, ILoadExport loadExport) {
			this.unitOfWork = unitOfWork;
			this.getLoadsOnEdgeConnections = getLoadsOnEdgeConnections;
			this.loadExport = loadExport;
		}

		public IEnumerable<ILineLoad3D> GetWallReactionsOtherPlanes(IEnumerable<IElementDefinition<ICoverMark>> slabs) {

			List<Guid> plateGuids = slabs.Select(x => x.Element.Guid).ToList();

			List<ILineLoad3D> elementLoadsList = new List<ILineLoad3D>();

			Dictionary<Guid, List<ILineLoad3D>> loads = loadExport.LoadsToExport(getLoadsOnEdgeConnections.Multiple(plateGuids), plateGuids);
			elementLoadsList.AddRange(ToLoads(loads));
			return elementLoadsList;
		}

		private IEnumerable<ILineLoad3D> ToLoads(Dictionary<Guid, List<ILineLoad3D>> loads) {
			List<ILineLoad3D> lineLoads = new List<ILineLoad3D>();

			foreach (Guid elementGuid in loads.Keys) {
				foreach (ILineLoad3D load in loads[elementGuid]) {
					IElement element = unitOfWork.ElementRepository.TryGet(load.AssignedToElementGuid);
					// The guid is tried as an element first and as a line support only when no
					// element is found. The comment must be read here, before the guid is
					// overwritten on the next lines.
					string comment = element != null ? element.Name : unitOfWork.LineSupportRepository.Get(load.AssignedToElementGuid).Name;
					load.Comment = comment;
					load.AssignedToElementGuid = elementGuid;
					load.LoadCaseGuid = unitOfWork.LoadCombinationRepository.Get(load.LoadCaseGuid).ConvertToUniqueGuidReactionLoadCase();
					lineLoads.Add(load);
				}
			}
			return lineLoads;
		}
	}
}
