/*
 * Pairs a compression check and a tension check for the same element edge. Only the compression
 * side depends on the load combination, and the pair has capacity only when both sides do.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public class ReactionNormalCapacity
    {
        public ReactionNormalCapacity(IDesignEdgeConnectionManager designEdgeConnectionManager, ElementEdgeSelector elementEdgeSelector, Guid loadCombinationGuid,
            double compressionDesignLoad, double tensionDesignLoad)
        {
            Compression = new CompressionCapacity(designEdgeConnectionManager, elementEdgeSelector, loadCombinationGuid, compressionDesignLoad);
            Tension = new TensionCapacity(designEdgeConnectionManager, elementEdgeSelector, tensionDesignLoad);
        }

        public CompressionCapacity Compression { get; }

        public TensionCapacity Tension { get; }

        public bool HasCapacity()
        {
            return Compression.HasCapacity() && Tension.HasCapacity();
        }
    }
}
