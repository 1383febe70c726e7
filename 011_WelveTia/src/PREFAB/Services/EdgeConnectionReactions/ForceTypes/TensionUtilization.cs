/*
 * Supplies the tension-specific inputs that NormalForceUtilizationManager uses. An edge's design
 * value is its connection's TensionY, the force is the maximum of the result's Y distribution, and
 * no element-side limit applies.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Enum;
using Domain.UnitOfWork;

namespace PREFAB.Services.EdgeConnectionReactions.ForceTypes
{
    public class TensionUtilization : NormalForceUtilizationManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly IForceEdgeConnectionManager forceEdgeConnectionManager;

        public TensionUtilization(IUnitOfWork unitOfWork, IElementService elementService,
            IDesignEdgeConnectionManager designEdgeConnectionManager,
            IForceEdgeConnectionManager forceEdgeConnectionManager) : base(unitOfWork, elementService)
        {
            this.unitOfWork = unitOfWork;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.forceEdgeConnectionManager = forceEdgeConnectionManager;
        }

        /// <summary>
        /// The connection is fetched by the edge's EdgeConnectionType on every call.
        /// </summary>
        protected override double DesignValue(IEdge edge)
        {
            IEdgeConnection edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
            return designEdgeConnectionManager.TensionY(edgeConnection);
        }

        /// <summary>
        /// Returns double.MaxValue, so unlike shear, no material strength times thickness bounds
        /// tension.
        /// </summary>
        protected override double ElementLimit(ICoverMark cover, Guid currentLoadCombinationGuid)
        {
            return double.MaxValue;
        }

        /// <summary>
        /// ForceDistribution must be non-null here, because it is dereferenced without a check.
        /// </summary>
        protected override double GetMaxForce(IDimensionResult dimensionResult)
        {
            return forceEdgeConnectionManager.GetLineDistributionExtremum(ExtremumType.Maximum,
                dimensionResult.ForceDistribution.Y);
        }
    }
}
