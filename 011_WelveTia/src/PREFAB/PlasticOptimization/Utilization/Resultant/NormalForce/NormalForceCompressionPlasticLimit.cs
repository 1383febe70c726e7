/*
 * Derives an edge's compression capacity and a tension capacity from a resultant normal force and
 * moment along an edge of the given length. Compression is the force when it is not positive, or
 * Double.MinValue when the effective length is within 1e-6 of zero. Tension is a positive force,
 * or otherwise the magnitude of a moment-based delta.
 */
using System;

namespace PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce
{
    public class NormalForceCompressionPlasticLimit : INormalForce2D
    {
        private readonly ResultantNormalForce resultant;
        private readonly double length;

        public NormalForceCompressionPlasticLimit(ResultantNormalForce resultant, double length)
        {
            this.resultant = resultant;
            this.length = length;
        }

        public double GetTension()
        {
            if (Math.Pow(10, -6) < resultant.GetForce())
            {
                return resultant.GetForce();
            }

            return Math.Abs(GetDeltaNormalForce());
        }

        public double GetCompression()
        {
            if (0 < resultant.GetForce())
            {
                return 0;
            }

            if (resultant.GetEffectiveLength() <= Math.Pow(10, -6))
            {
                return Double.MinValue;
            }

            return resultant.GetForce();
        }
        
        private double GetDeltaNormalForce()
        {
            double effectiveLength = resultant.GetEffectiveLength();
            if (0 < effectiveLength)
            {
                if (Math.Abs(resultant.GetForce()) < Math.Pow(10, -3))
                {
                    return resultant.GetMoment() / length * 2;
                }
                return 0;
            }
            // With no positive effective length, the delta is |2M/L| − |N|; for example, M 10, L 2
            // and N -4 give 10 − 4 = 6.
            return Math.Abs(2 * resultant.GetMoment() / length) - Math.Abs(resultant.GetForce()); 
        }
    }
}
