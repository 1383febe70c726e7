/*
 * Splits a resultant normal force and moment into tension and compression along an edge. When the
 * effective length exceeds half the edge, each side is just its share of the force. Otherwise both
 * sides widen by 2(|M| − |L·N/4|)/L. For example, L 4, N -2 and M 5 give a delta of 2·(5 − 2)/4 =
 * 1.5, so tension 1.5 and compression -3.5.
 */
using System;

namespace PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce
{
    public class NormalForceCompressionTensionPlasticLimit : INormalForce2D
    {
        private readonly ResultantNormalForce resultant;
        private readonly double edgeLength;

        public NormalForceCompressionTensionPlasticLimit(ResultantNormalForce resultant, double edgeLength)
        {
            this.resultant = resultant;
            this.edgeLength = edgeLength;
        }

        public double GetTension()
        {
            double force = Math.Max(0, resultant.GetForce());
            if (IsSingleValue())
            {
                return force;
            }
            return force + GetDeltaForce();
        }

        public double GetCompression()
        {
            double force = Math.Min(0, resultant.GetForce());
            if (IsSingleValue())
            {
                return force;
            }
            return force - GetDeltaForce();
        }
        
        private double GetDeltaForce()
        {
            return 2 * (Math.Abs(resultant.GetMoment()) - GetDeltaMoment()) / edgeLength;
        }

        private double GetDeltaMoment()
        {
            return Math.Abs(edgeLength / 4 * resultant.GetForce());
        }

        private bool IsSingleValue()
        {
            return edgeLength / 2 < resultant.GetEffectiveLength();
        }
    }
}
