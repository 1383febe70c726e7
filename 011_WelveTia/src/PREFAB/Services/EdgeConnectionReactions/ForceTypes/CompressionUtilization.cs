/*
 * Supplies the compression-specific inputs to the shared utilization calculation in the base
 * class. The edge capacity is the compression plastic limit of the edge's connection, and the
 * element cap is a material compression value times slab thickness. The acting force is the
 * maximum of the Y force distribution. The element cap is cached by cover GUID and load
 * combination, so repeated calls for the same pair skip recomputation.
 */
using System;
using Domain.Services.Enum;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.EdgeConnectionReactions;
using Domain.UnitOfWork;
using Domain.Services.Element;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.DimensionResult;
using Domain.DataTransferObject.Enums;

namespace PREFAB.Services.EdgeConnectionReactions.ForceTypes {
	public class CompressionUtilization :NormalForceUtilizationManager {
		private readonly IUnitOfWork unitOfWork;
		private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
		private readonly IForceEdgeConnectionManager forceEdgeConnectionManager;
		/// <summary>
		/// These fields are the cache key and value for ElementLimit, and GetSlab writes slabGuid.
		/// </summary>
		private Guid loadCombinationGuid;
		private Guid slabGuid;
		private double elementLimit;

		public CompressionUtilization(IUnitOfWork unitOfWork, IElementService elementService, IDesignEdgeConnectionManager designEdgeConnectionManager, IForceEdgeConnectionManager forceEdgeConnectionManager) : base(unitOfWork, elementService) {
			this.unitOfWork = unitOfWork;
			this.designEdgeConnectionManager = designEdgeConnectionManager;
			this.forceEdgeConnectionManager = forceEdgeConnectionManager;
		}

		protected override double DesignValue(IEdge edge) {
			IEdgeConnection edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
			return designEdgeConnectionManager.CompressionPlasticLimit(edgeConnection);
		}

		protected override double ElementLimit(ICoverMark cover, Guid currentLoadCombinationGuid) {
			// The stored limit is reused when both the load combination and the cover GUID match
			// the last ones recorded.
			if (currentLoadCombinationGuid == loadCombinationGuid && cover.Guid == slabGuid) {
				return elementLimit;
			}
			ISlabMark slabMark = GetSlab(cover);
			// With no slab to take a limit from, double.MaxValue lets the base class's Math.Min
			// fall back to the edge design value.
			if (slabMark == null) {
				elementLimit = double.MaxValue;
				return elementLimit;
			}
			loadCombinationGuid = currentLoadCombinationGuid;
			elementLimit = 0;
			elementLimit = designEdgeConnectionManager.CompressionMaterial(slabMark.Material, loadCombinationGuid) * slabMark.Thickness;
			return elementLimit;
		}

		protected override double GetMaxForce(IDimensionResult dimensionResult) {
			return forceEdgeConnectionManager.GetLineDistributionExtremum(ExtremumType.Maximum, dimensionResult.ForceDistribution.Y);
		}

		private ISlabMark GetSlab(ICoverMark coverMark) {
			// The cover GUID is recorded before the checks, so it is stored even when null is
			// returned.
			slabGuid = coverMark.Guid;
			if (coverMark.Type == ElementType.ProfiledPlate) {
				return null;
			}
			ISlabMark myFloorResult = coverMark.Cast<ISlabMark>();
			if (myFloorResult.Material == Guid.Empty) {
				return null;
			}
			return myFloorResult;
		}
	}
}
