/*
 * Turns an axial force and a moment on the segment from start to start plus length into line load
 * blocks, and passes tension and compression through to a plastic-limit strategy. With a near-zero
 * force, GetForceDistribution returns a moment-only pair of half blocks. Otherwise it builds a
 * single uniform block shifted by the eccentricity and a two-half pair, both reproducing the force
 * and the moment, and returns one of them chosen by geometry, edge limits or lower utilization.
 * Force and moment must be set before any distribution is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PREFAB.PlasticOptimization.Utilization.Resultant
{
    public class ResultantNormalForce : INormalForce2D
    {
        private readonly double length;
        private readonly double start;
        private INormalForce2D normalForce;
        
        private double force;
        private double moment;
        private readonly double tolerance = Math.Pow(10, -6);

        public ResultantNormalForce(double length, double start)
        {
            this.length = length;
            this.start = start;
        }

        public void SetNormalForceType(bool hasTensionPlasticLimit, bool hasCompressionPlasticLimit)
        {
            // Both limits select the combined strategy, and neither selects NormalForceNoLoad;
            // until this is called, GetTension and GetCompression return 0.
            if (hasCompressionPlasticLimit & hasTensionPlasticLimit)
                normalForce = new NormalForceCompressionTensionPlasticLimit(this, length);
            else if (hasCompressionPlasticLimit)
                normalForce = new NormalForceCompressionPlasticLimit(this, length);
            else if (hasTensionPlasticLimit) normalForce = new NormalForceTensionPlasticLimit(this, length);
            else normalForce = new NormalForceNoLoad();
        }

        public ResultantNormalForce SetForce(double f)
        {
            force = f;
            return this;
        }

        public ResultantNormalForce SetMoment(double m)
        {
            moment = m;
            return this;
        }

        public double GetForce()
        {
            return force;
        }

        public double GetMoment()
        {
            return moment;
        }

        public double GetTension()
        {
            if (normalForce == null) return 0;
            return normalForce.GetTension();
        }

        public double GetCompression()
        {
            if (normalForce == null) return 0;
            return normalForce.GetCompression();
        }

        public double GetEffectiveLength()
        {
            // A near-zero force would make the eccentricity blow up, so the full length is used.
            // Otherwise the block shrinks by twice the eccentricity: length 2, force -10 and
            // moment 3 give eccentricity -0.3 and effective length 1.4. The result reaches zero or
            // goes negative once |moment/force| is at least length/2.
            if (Math.Abs(force) < Math.Pow(10, -6)) return length;
            return length - 2.0 * Math.Abs(GetEccentricity());
        }

        public double GetEccentricity()
        {
            return moment / force;
        }

        public double GetNormalForcePerMeter()
        {
            return force / GetEffectiveLength();
        }

        public List<ILineDistribution> GetForceDistribution(IEdgeForce3D edgeLimit)
        {
            if (Math.Abs(GetForce()) < tolerance) return GetForceOnlyMoment();

            var effectiveLength = GetEffectiveLength();
            var forceSingleDistribution = GetForceSingleDistribution(effectiveLength);
            var singleDistribution = forceSingleDistribution.First();

            if (0 < effectiveLength)
            {
                // With a positive effective length, the single block is taken at once if either
                // edge limit is near zero or the block already spans the whole segment to within
                // 0.001.
                if (Math.Abs(edgeLimit.GetYTension()) < tolerance || Math.Abs(edgeLimit.GetYCompression()) < tolerance ||
                    Math.Abs(singleDistribution.GetLength() - length) < 0.001)
                    return forceSingleDistribution;
            }

            var forceTensionCompressionDistribution = GetForceTensionCompressionDistribution();
            // A negative or over-long effective length, or a single block longer than the segment
            // or with x1 or x2 below -tolerance, cannot be placed, so the two-half pair is used.
            if (effectiveLength < -tolerance || length < effectiveLength) return forceTensionCompressionDistribution;
            if (length < Math.Abs(singleDistribution.GetLength()) || singleDistribution.x1 < -tolerance || singleDistribution.x2 < -tolerance)
                return forceTensionCompressionDistribution;

            var singleCompression = Math.Abs(Math.Min(singleDistribution.GetMinimum(), 0));
            var singleTension = Math.Max(singleDistribution.GetMaximum(), 0);
            // Each candidate's utilization is the larger of peak compression over the compression
            // limit and peak tension over the tension limit. The single block wins only when its
            // utilization is strictly lower, so a tie keeps the two-half pair.
            var singleRatio = Math.Max(singleCompression / edgeLimit.GetYCompression(),
                singleTension / edgeLimit.GetYTension());

            var allCompression = Math.Abs(forceTensionCompressionDistribution.Min(x => Math.Min(x.GetMinimum(), 0)));
            var allTension = forceTensionCompressionDistribution.Max(x => Math.Max(x.GetMaximumValue(), 0));
            var allRatio = Math.Max(allCompression / edgeLimit.GetYCompression(),
                allTension / edgeLimit.GetYTension());
            if (singleRatio < allRatio) return forceSingleDistribution;
            return forceTensionCompressionDistribution;
        }

        private List<ILineDistribution> GetForceOnlyMoment()
        {
            if (Math.Abs(moment) < tolerance) return new List<ILineDistribution>();

            // q = 4M/L². Halves of -q and +q give zero net force and a moment about the middle of
            // q·L²/4 = M; for length 2 and moment 1, q is 1. A zero moment returns an empty list.
            var unitLoad = (moment / length * 2 / length) * 2;

            return new List<ILineDistribution>
            {
                new LineDistribution(start, -unitLoad, start + length / 2, -unitLoad),
                new LineDistribution(start + length / 2, unitLoad, start + length, unitLoad)
            };
        }

        private List<ILineDistribution> GetForceSingleDistribution(double effectiveLength)
        {
            var unitLoad = GetNormalForcePerMeter();
            // Load per length is the force over the effective length, so the block carries the
            // whole force. The block sits at the far end when load and moment share a sign and at
            // the start otherwise, which moves its centre |eccentricity| from mid-segment. Length
            // 2, force -10, moment 3: about -7.14 over start to start+1.4, centre 0.3 before the
            // middle, and -10 × -0.3 = 3.
            if (unitLoad < 0)
            {
                if (moment < 0)
                    return new List<ILineDistribution>
                    {
                        new LineDistribution(Math.Max(start + length - Math.Abs(effectiveLength), 0.0), unitLoad, start + length, unitLoad)
                    };
                return new List<ILineDistribution>
                {
                    new LineDistribution(start, unitLoad, start + Math.Abs(effectiveLength), unitLoad)
                };
            }

            if (moment < 0)
                return new List<ILineDistribution>
                {
                    new LineDistribution(start, unitLoad, start + Math.Abs(effectiveLength), unitLoad)
                };
            return new List<ILineDistribution>
            {
                new LineDistribution(Math.Max(start + length - Math.Abs(effectiveLength), 0.0), unitLoad, start + length, unitLoad)
            };
        }


        private List<ILineDistribution> GetForceTensionCompressionDistribution()
        {
            // q = (|M| - |F|·L/4)·4/L². One half gets ±q and the other 2F/L ∓ q, so the halves sum
            // to F with moment M about the middle. Length 2, force 4, moment 3: q = 1, halves -1
            // and 5, force 4, moment 0.5 + 2.5 = 3.
            var nForce = Math.Abs(force) * length / 4;
            var unitLoad = ((Math.Abs(moment) - nForce) / length * 4) / length;
            if (moment < 0)
            {
                if (force < 0)
                    return new List<ILineDistribution>
                    {
                        new LineDistribution(start, unitLoad, start + length / 2, unitLoad),
                        new LineDistribution(start + length / 2, (force / length) * 2 - unitLoad, start + length,
                            (force / length) * 2 - unitLoad)
                    };

                return new List<ILineDistribution>
                {
                    new LineDistribution(start, (force / length) * 2 + unitLoad, start + length / 2, (force / length) * 2 + unitLoad),
                    new LineDistribution(start + length / 2, -unitLoad, start + length, -unitLoad)
                };
            }

            if (force < 0)
                return new List<ILineDistribution>
                {
                    new LineDistribution(start, (force / length) * 2 - unitLoad, start + length / 2, (force / length) * 2 - unitLoad),
                    new LineDistribution(start + length / 2, unitLoad, start + length, unitLoad)
                };
            return new List<ILineDistribution>
            {
                new LineDistribution(start, -unitLoad, start + length / 2, -unitLoad),
                new LineDistribution(start + length / 2, (force / length) * 2 + unitLoad, start + length, (force / length) * 2 + unitLoad)
            };
        }
    }
}
