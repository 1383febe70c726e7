/*
 * Derives an edge's capacities from a resultant normal force and moment. Tension is a non-negative
 * force, or Double.MaxValue when the effective length is within 1e-6 of zero. Compression is a
 * negative force, or otherwise the negated moment-based delta.
 */
using System;

namespace PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce
{
    public class NormalForceTensionPlasticLimit : INormalForce2D
    {
        private readonly ResultantNormalForce resultant;
        private readonly double length;

        public NormalForceTensionPlasticLimit(ResultantNormalForce resultant, double length)
        {
            this.resultant = resultant;
            this.length = length;
        }

        public double GetTension()
        {
            if (resultant.GetForce() < 0)
            {
                return 0;
            }

            if (resultant.GetEffectiveLength() <= Math.Pow(10, -6))
            {
                return Double.MaxValue;
            }

            return resultant.GetForce();
          }

        public double GetCompression()
        {
            if (resultant.GetForce() < 0)
            {
                return resultant.GetForce();
            }

            return -GetDeltaNormalForce();
        }

        private double GetDeltaNormalForce()
        {
            double effectiveLength = resultant.GetEffectiveLength();
            if (0 < effectiveLength)
            {
                return 0;
            }
            // For example, M 10, length 2 and N 4 give 10 − 4 = 6, so compression returns -6.
            return Math.Abs(2 * resultant.GetMoment() / length) - Math.Abs(resultant.GetForce()); 
        }
    }
}
