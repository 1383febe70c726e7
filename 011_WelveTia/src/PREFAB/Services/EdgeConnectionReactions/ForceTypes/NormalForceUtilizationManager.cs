/*
 * Computes edge-connection utilization ratios for cover elements and reports the largest one, with
 * the element, load combination and line it came from. Each public overload loads dimension
 * results from the repository for the requested elements and load combinations. It then passes
 * them to the private per-element routine, which maps each result's line index to an edge and
 * divides the acting force by the smaller of the edge design value and the element limit.
 * Subclasses supply those three quantities through the abstract methods. Per-element results are
 * merged with UtilizationLineResult.MaximumUtilization, which keeps only a strictly larger
 * maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PREFAB.Services.EdgeConnectionReactions.ForceTypes {
	public abstract class NormalForceUtilizationManager :IEdgeConnectionCapacityUtilizationManager{
		private readonly IUnitOfWork unitOfWork;
		private readonly IElementService elementService;
		private Guid edgeConnectionGuid = Guid.Empty;
		private double edgedonnectionDesignValue;

		protected NormalForceUtilizationManager(IUnitOfWork unitOfWork, IElementService elementService) {
			this.unitOfWork = unitOfWork;
			this.elementService = elementService;
		}

		#region Must implement
		protected abstract double DesignValue(IEdge edge);
		protected abstract double ElementLimit(ICoverMark cover, Guid currentLoadCombinationGuid);
		protected abstract double GetMaxForce(IDimensionResult dimensionResult);
		#endregion

		#region IEdgeConnectionCapacityUtilizationManager implementation
		public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids) {
			return GetMaximumUtilizationResult(elementGuids).ElementGuid;
		}

		public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids) {
			UtilizationLineResult result = new UtilizationLineResult();
			// The load combinations are materialized once, so the same list is passed to the
			// repository for every element.
			List<Guid> loadCombinationGuidList = loadCombinationGuids.ToList();
			foreach (Guid elementGuid in elementGuids) {
				IEnumerable<IDimensionResult> dimensionResults = unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuid, loadCombinationGuidList);
				UtilizationLineResult localResult = GetMaximumUtilization(elementGuid, dimensionResults);
				result.MaximumUtilization(localResult);
			}
			return result.ElementGuid;
		}

		public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid) {
			UtilizationLineResult result = new UtilizationLineResult();
			foreach (Guid elementGuid in elementGuids) {
				IEnumerable<IDimensionResult> dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(loadCombinationGuid, elementGuid);
				UtilizationLineResult localResult = GetMaximumUtilization(elementGuid, dimensionResults);
				result.MaximumUtilization(localResult);
			}
			return result.ElementGuid;
		}

		public Guid GetMaximumUtilizationLoadCombination (Guid elementGuid) {
			return GetMaximumUtilizationResult(elementGuid).LoadCombinationGuid;
		}

		public double GetMaximumUtilization(IEnumerable<Guid> elementGuids) {
			return GetMaximumUtilizationResult(elementGuids).Maximum;
		}

		public double GetMaximumUtilization(Guid elementGuid) {
			return GetMaximumUtilizationResult(elementGuid).Maximum;
		}

		public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid) {
			IEnumerable<IDimensionResult> dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(loadCombinationGuid, elementGuid);
			return GetMaximumUtilization(elementGuid, dimensionResults).Maximum;
		}

		/// <summary>
		/// The single line's result is wrapped in a list so it goes through the same per-element
		/// path as the other overloads.
		/// </summary>
		public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid, int lineIndex) {
			IDimensionResult dimensionResult = unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
			List<IDimensionResult> dimensionResults = new List<IDimensionResult>() {dimensionResult};
			return GetMaximumUtilization(elementGuid, dimensionResults).Maximum;
		}
		#endregion

		#region Private methods
		private UtilizationLineResult GetMaximumUtilizationResult(IEnumerable<Guid> elementGuids) {
			UtilizationLineResult result = new UtilizationLineResult();
			foreach (Guid elementGuid in elementGuids) {
				UtilizationLineResult localResult =GetMaximumUtilizationResult(elementGuid);
				result.MaximumUtilization(localResult);
			}
			return result;
		}

		private UtilizationLineResult GetMaximumUtilizationResult(Guid elementGuid) {
			return GetMaximumUtilization(elementGuid, unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid));
		}

		private UtilizationLineResult GetMaximumUtilization(Guid elementGuid, IEnumerable<IDimensionResult> results) {
			UtilizationLineResult result = new UtilizationLineResult();
			// An empty GUID yields an empty result with Maximum 0 and no identifiers.
			if (elementGuid == Guid.Empty) {
				return result;
			}
			ICoverMark cover = elementService.GetCoverMarkFromGuid(elementGuid);
			// A missing cover is flagged with double.MaxValue, which UtilizationLineResult turns
			// into a maximum of 10^4 with cleared identifiers.
			if (cover == null) {
				result.AddDimensionResult(null, double.MaxValue);
				return result;
			}
			List<IEdge> indexedEdges =  cover.GetAllEdgesWithEdgeConnection().ToList();
			// When no edge carries a connection, there is nothing to index, so the result stays at
			// 0.
			if (indexedEdges.Count == 0) {
				return result;
			}
			foreach (IDimensionResult maximumDimensionResult in results) {
				double elementLimit = ElementLimit(cover, maximumDimensionResult.LoadCombinationGuid);
				// LineIndex is used as a position in the list of edges that have an edge
				// connection, and an index outside that list throws ArgumentOutOfRangeException.
				IEdge myEdge = indexedEdges[maximumDimensionResult.LineIndex];
				double utilization = GetMaximumUtilization(myEdge, elementLimit, maximumDimensionResult);
				result.AddDimensionResult(maximumDimensionResult, utilization);
			}
			return result;
		}

		private double GetMaximumUtilization(IEdge edge, double elementLimit, IDimensionResult dimensionResult) {
			double forceValue = GetMaxForce(dimensionResult);
			// The weaker of the connection capacity and the element limit governs. For example, a
			// force of 50, an edge design value of 100 and an element limit of 80 give 50 / 80 =
			// 0.625.
			double localdesignValue = Math.Min(LocalDesignValue(edge), elementLimit);
			// Forces below 0.001 in magnitude count as zero utilization, which also avoids
			// dividing by a near-zero capacity.
			if (Math.Abs(forceValue) < Math.Pow(10, -3)) {
				return 0;
			}
			// When the force exceeds a capacity below 0.001, the result is reported as 10^4
			// instead of a huge or infinite ratio.
			if (localdesignValue < forceValue && localdesignValue < Math.Pow(10, -3)) {
				return Math.Pow(10, 4);
			}
			return forceValue / localdesignValue;
		}

		private double LocalDesignValue(IEdge edge) {
			// The stored design value is returned when the edge's connection type equals
			// edgeConnectionGuid; otherwise DesignValue is called and its result stored.
			if (edgeConnectionGuid == edge.EdgeConnectionType) {
				return edgedonnectionDesignValue;
			}
			edgedonnectionDesignValue = DesignValue(edge);
			return edgedonnectionDesignValue;
		}
		#endregion
	}
}
