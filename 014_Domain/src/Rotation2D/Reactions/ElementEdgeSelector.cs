using System;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.UnitOfWork;

namespace Domain.Rotation2D.Reactions
{
    /// <summary>
    /// Points at one connected edge: the element (or line support) it belongs to, the edge
    /// connection type on it and the edge's index among the element's connected edges.
    /// Written from its callers (the reactions, the capacities, SelectEdgeConnection,
    /// Reaction2DConverter).
    /// </summary>
    public class ElementEdgeSelector : IEquatable<ElementEdgeSelector>
    {
        private readonly IUnitOfWork unitOfWork;

        private readonly Guid elementGuid;

        private readonly Guid edgeConnectionGuid;

        private readonly int lineIndex;

        public ElementEdgeSelector(IUnitOfWork unitOfWork, Guid elementGuid, Guid edgeConnectionGuid, int lineIndex)
        {
            this.unitOfWork = unitOfWork;
            this.elementGuid = elementGuid;
            this.edgeConnectionGuid = edgeConnectionGuid;
            this.lineIndex = lineIndex;
        }

        public Guid GetElementGuid() => elementGuid;

        public Guid GetEdgeConnectionGuid() => edgeConnectionGuid;

        public int GetLineIndex() => lineIndex;

        public IEdgeConnection GetEdgeConnection() => unitOfWork.EdgeConnectionRepository.Get(edgeConnectionGuid);

        /// <summary>
        /// The forces along this edge in one load combination (X along the edge, Y normal to it), or
        /// null when the combination has no result on the edge.
        /// </summary>
        public IForceDistribution GetForceDistribution(Guid loadCombinationGuid) =>
            unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex)?.ForceDistribution;

        public bool Equals(ElementEdgeSelector other)
        {
            return other != null && elementGuid == other.GetElementGuid() && edgeConnectionGuid == other.GetEdgeConnectionGuid() && lineIndex == other.GetLineIndex();
        }

        public ElementEdgeSelector DeepCopy() => new ElementEdgeSelector(unitOfWork, elementGuid, edgeConnectionGuid, lineIndex);
    }
}
