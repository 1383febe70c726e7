/*
 * Converts a 3D resultant into piecewise line distributions over an edge, from start to start plus
 * length. Y and Z come from the resultant's force components, given the edge limit. X shear is
 * spread evenly over the whole edge, or, on a detached edge, over the first compressed piece of
 * the normal distribution.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;

namespace PREFAB.PlasticOptimization.Utilization.Resultant.Services
{
    public class Resultant3DToDistributionConverter
    {
        private readonly Resultant3D resultant;
        private readonly double length;
        private readonly double start;
        private readonly double tolerance = Math.Pow(10, -6);
        
        public Resultant3DToDistributionConverter(Resultant3D resultant, double length, double start)
        {
            this.resultant = resultant;
            this.length = length;
            this.start = start;
        }

        public ForceDistribution GetForceDistribution(IEdgeForce3D edgeLimit)
        {
            List<ILineDistribution> forceYDistribution = resultant.ForceY.GetForceDistribution(edgeLimit);
            List<ILineDistribution> forceZDistribution = resultant.ForceZ.GetForceDistribution(edgeLimit);

            bool isDetached = edgeLimit.IsDetachedTensionY() || edgeLimit.IsDetachedTensionZ();
            // The Z distribution is the reference for shear only when the edge reports detachment
            // in Z.
            List<ILineDistribution> lineDistributionY = edgeLimit.IsDetachedTensionZ()
                                                            ? forceZDistribution
                                                            : forceYDistribution;
            
            return new ForceDistribution
                   {
                       X = GetShearDistribution(isDetached, lineDistributionY),
                       Y = forceYDistribution,
                       Z = forceZDistribution
                   };
        }
        
        private List<ILineDistribution> GetShearDistribution(bool isDetachedTension, IReadOnlyCollection<ILineDistribution> lineDistributionY)
        {
            double force = resultant.GetForceX();
            // With no normal pieces, zero shear gives an empty list. Otherwise shear is uniform;
            // for example, force 12, length 4 and start 1 give value 3 from 1 to 5.
            if (lineDistributionY.Count == 0)
            {
                if (Math.Abs(force) < tolerance)
                {
                    return new List<ILineDistribution>();
                }
                double temp = force / length;
                return new List<ILineDistribution>
                               { new LineDistribution(start, temp, length + start, temp) };
            }
            // Shear is also uniform when the edge is not detached, or when there is a single piece
            // and the Y force is not negative.
            if (!isDetachedTension || (lineDistributionY.Count < 2 && 0 <= resultant.ForceY.GetForce()))
            {
                double temp = force / length;
                return new List<ILineDistribution>
                               { new LineDistribution(start, temp, length + start, temp) };
            }
            // Shear goes only onto the first piece whose y1 is negative, at force divided by that
            // piece's GetLength. First throws if no such piece exists.
            ILineDistribution forceYCompressionEnd = lineDistributionY.First(x => x.y1 < 0);
            double t = force / forceYCompressionEnd.GetLength();
            return new List<ILineDistribution>
                           { new LineDistribution(forceYCompressionEnd.x1, t, forceYCompressionEnd.x2, t) };
        }
    }
}
