/*
 * Checks the magnitude of a tensile load on one edge of one element against a single plastic
 * limit, fetched from the edge connection manager by element and line index without any load
 * combination. The limit is fetched on first use and cached for the life of the instance, and both
 * the pass check and the utilization ratio read it.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public class TensionCapacity : IEdgeCapacity
    {
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;

        private readonly ElementEdgeSelector elementEdgeSelector;

        private readonly double load;

        private double? plasticDesignValue;

        public TensionCapacity(IDesignEdgeConnectionManager designEdgeConnectionManager, ElementEdgeSelector elementEdgeSelector, double load)
        {
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.elementEdgeSelector = elementEdgeSelector;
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
            plasticDesignValue ??= designEdgeConnectionManager.TensionY(elementEdgeSelector.GetElementGuid(), elementEdgeSelector.GetLineIndex());

            return (double) plasticDesignValue;
        }

        public bool HasPlasticLimit()
        {
            // True only when the magnitude of the limit is below 990000.
            return Math.Abs(GetPlasticLimit()) < Math.Pow(10, 6) * 0.99;
        }

        public bool HasCapacity()
        {
            // The comparison is inclusive, so a load exactly equal to the limit passes.
            return GetLoad() <= GetPlasticLimit();
        }

        public double Utilization()
        {
            // A limit of 1000000 or more gives a utilization of 0. Otherwise a load of 20 against
            // a limit of 80 gives 20 / 80 = 0.25.
            if (Math.Pow(10, 6) <= GetPlasticLimit())
            {
                return 0;
            }

            return GetLoad() / GetPlasticLimit();
        }
    }
}
