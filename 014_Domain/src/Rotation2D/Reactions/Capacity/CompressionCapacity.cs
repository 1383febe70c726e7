/*
 * Checks a compressive load on one edge of one element against two limits from the edge connection
 * manager. One is a plastic limit for the element line, and the other is a design value that also
 * depends on the load combination. Both are fetched on first use and cached, and the smaller of
 * the two governs both the pass check and the utilization ratio.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public class CompressionCapacity : IEdgeCapacity
    {
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;

        private readonly Guid loadCombinationGuid;

        private readonly ElementEdgeSelector elementEdgeSelector;

        private readonly double load;

        private double? designValue;

        private double? plasticDesignValue;

        public CompressionCapacity(IDesignEdgeConnectionManager designEdgeConnectionManager, ElementEdgeSelector elementEdgeSelector, Guid loadCombinationGuid, double load)
        {
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.elementEdgeSelector = elementEdgeSelector;
            this.loadCombinationGuid = loadCombinationGuid;
            // Only the magnitude is kept, so a load of -30 is checked the same way as 30.
            this.load = Math.Abs(load);
        }

        public Guid GetElementGuid()
        {
            return elementEdgeSelector.GetElementGuid();
        }

        public double GetLoad()
        {
            return load;
        }

        public double GetPlasticLimit()
        {
            plasticDesignValue ??= designEdgeConnectionManager.CompressionPlasticLimit(elementEdgeSelector.GetElementGuid(), elementEdgeSelector.GetLineIndex());

            return (double) plasticDesignValue;
        }

        public bool HasPlasticLimit()
        {
            // True only when the magnitude of the plastic limit is below 990000, so a limit of
            // 1000000 reports false.
            return Math.Abs(GetPlasticLimit()) < Math.Pow(10, 6) * 0.99;
        }

        public double GetDesignValue()
        {
            designValue ??= designEdgeConnectionManager.Compression(elementEdgeSelector.GetElementGuid(), elementEdgeSelector.GetLineIndex(), loadCombinationGuid);

            return (double) designValue;
        }

        public bool HasCapacity()
        {
            return GetLoad() <= Math.Min(GetPlasticLimit(), GetDesignValue());
        }

        public double Utilization()
        {
            // With load 30, plastic limit 100 and design value 60, the ratio is 30 / 60 = 0.5. A
            // load equal to the smaller limit still passes HasCapacity and gives a ratio of 1.
            return GetLoad() / Math.Min(GetPlasticLimit(), GetDesignValue());
        }
    }
}
