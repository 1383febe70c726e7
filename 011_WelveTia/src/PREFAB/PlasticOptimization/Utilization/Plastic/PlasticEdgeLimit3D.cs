/*
 * Holds the plastic capacities of one connection edge: normal tension and compression in local Y
 * and Z, and shear in local X. Each limit is zero when the matching stiffness is below the 0.1
 * tolerance. Otherwise it comes from the 2D material limits, replaced or capped by an optional
 * plastic limit. Minimum merges another instance into this one, and the setters overwrite single
 * values after construction. ConvertToFreeCompression and Unlimit build new instances from altered
 * stiffnesses or limits, and GetShear(compression) turns detached edges into friction-limited
 * shear.
 */
using System;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Stiffness;

namespace PREFAB.PlasticOptimization.Utilization.Plastic
{
    public class PlasticEdgeLimit3D : IEdgeForce3D
    {
        private readonly IEdgeForce2D materialLimits;
        private readonly IPlasticLimits plasticLimits;
        private readonly IStiffnesses stiffness;
        /// <summary>
        /// Not readonly because Minimum and SetDetach can switch it on after construction; when
        /// true, GetShear(compression) limits shear by friction.
        /// </summary>
        private bool isDetachedTensionY;
        /// <summary>
        /// Is 1 unless the edge was built as detached in tension, so the caller's coefficient only
        /// affects detached edges.
        /// </summary>
        private readonly double frictionCoefficient;
        
        private double compressionYLimit;
        private double tensionYLimit;
        private double compressionZLimit;
        private double tensionZLimit;
        private double shearPlasticLimit;

        private const double Tolerance = 0.1;
        /// <summary>
        /// Set only by CalculateShearPlasticLimit, when a plastic X limit is lower than the
        /// material shear, and never reset afterwards.
        /// </summary>
        private bool isShearLimitEdgeConnection;


        public PlasticEdgeLimit3D(bool edge, IEdgeForce2D materialLimits, IPlasticLimits plasticLimits, 
                                  IStiffnesses stiffness, bool isDetachedTensionY, double frictionCoefficient)
        {
            this.materialLimits = materialLimits;
            this.plasticLimits = plasticLimits;
            this.stiffness = stiffness;
            this.isDetachedTensionY = isDetachedTensionY;
            this.frictionCoefficient = isDetachedTensionY ? frictionCoefficient : 1;

            // Compression is computed first because the tension cap on the next line depends on
            // it.
            compressionYLimit = CalculateYCompressionLimit();
            // Tension is capped by the larger of the compression limit and 5000. For example,
            // compression 3000 and tension 8000 give min(8000, max(3000, 5000)) = 5000, while
            // compression 12000 leaves tension at 8000.
            tensionYLimit = Math.Min(CalculateYTensionLimit(), Math.Max(compressionYLimit, 5000));
            // This constructor gives no capacity in Z, whatever the Z stiffness.
            tensionZLimit = 0;
            compressionZLimit = 0;

            // An edge gets a shear limit of 1e9. ConvertToFreeCompression and Unlimit recognise
            // that value to pass the edge flag on.
            if (edge)
                shearPlasticLimit = Math.Pow(10, 9);
            else
                shearPlasticLimit = CalculateShearPlasticLimit();
        }
        
        /// <summary>
        /// Uses the default load-combination material limits, friction 1 and no detachment, and
        /// computes all five limits, including Z from stiffness and plastic limits.
        /// </summary>
        public PlasticEdgeLimit3D(IPlasticLimits plasticLimits, IStiffnesses stiffness)
        {
            materialLimits = new MaterialLimit.LoadCombinationPlasticMaterial2D();
            this.plasticLimits = plasticLimits;
            this.stiffness = stiffness;
            frictionCoefficient = 1;

            compressionYLimit = CalculateYCompressionLimit();
            tensionYLimit = CalculateYTensionLimit();
            compressionZLimit = CalculateZCompressionLimit();
            tensionZLimit = CalculateZTensionLimit();
            shearPlasticLimit = CalculateShearPlasticLimit();
        }

        /// <summary>
        /// Mutates this instance and returns it, so repeated calls accumulate the lowest limit per
        /// direction. The detached flag is OR-ed, while the friction coefficient and the
        /// edge-connection flag stay those of this instance.
        /// </summary>
        public PlasticEdgeLimit3D Minimum(PlasticEdgeLimit3D limit)
        {
            shearPlasticLimit = Math.Min(shearPlasticLimit, limit.shearPlasticLimit);
            
            compressionYLimit = Math.Min(compressionYLimit, limit.compressionYLimit);
            compressionZLimit = Math.Min(compressionZLimit, limit.compressionZLimit);
            
            tensionYLimit = Math.Min(tensionYLimit, limit.tensionYLimit);
            tensionZLimit = Math.Min(tensionZLimit, limit.tensionZLimit);

            isDetachedTensionY = isDetachedTensionY || limit.isDetachedTensionY;
            return this;
        }
        
        public double GetYTension()
        {
            return tensionYLimit;
        }

        public double GetYCompression()
        {
            return compressionYLimit;
        }

        public double GetZTension()
        {
            return tensionZLimit;
        }

        public double GetZCompression()
        {
            return compressionZLimit;
        }


        public double GetShear()
        {
            // Magnitudes below 0.1 are reported as exactly zero.
            if (Math.Abs(shearPlasticLimit) < Tolerance)
            {
                return 0;
            }

            return shearPlasticLimit;
        }

        public void SetShear(double value)
        {
            shearPlasticLimit = value;
        }

        public void SetYTension(double value)
        {
            tensionYLimit = value;
        }

        public void SetYCompression(double value)
        {
            compressionYLimit = value;
            // On a detached edge, a compression limit near zero also zeroes shear, since shear
            // there comes from friction on compression. Raising compression later does not restore
            // the shear.
            if (compressionYLimit < Tolerance && isDetachedTensionY)
            {
                shearPlasticLimit = 0;
            }
        }

        public void SetZTension(double value)
        {
            tensionZLimit = value;
        }

        public void SetZCompression(double value)
        {
            compressionZLimit = value;
        }

        public bool IsDetachedTensionY()
        {
            return isDetachedTensionY;
        }

        public bool IsDetachedTensionZ()
        {
            return false;
        }

        /// <summary>
        /// True only when all four normal limits are within 0.1 of zero and the shear limit is not.
        /// </summary>
        public bool IsPureShear()
        {
            if (Math.Abs(compressionYLimit) > Tolerance)
            {
                return false;
            }

            if (Math.Abs(tensionYLimit) > Tolerance)
            {
                return false;
            }

            if (Math.Abs(compressionZLimit) > Tolerance)
            {
                return false;
            }

            if (Math.Abs(tensionZLimit) > Tolerance)
            {
                return false;
            }

            return Math.Abs(shearPlasticLimit) > Tolerance;
        }

        public bool IsFree()
        {
            if (IsPureShear()) return false;
            if (Tolerance < Math.Abs(shearPlasticLimit)) return false;
            // Only strictly positive Y limits block freedom; the Z limits are not checked here.
            if (0 < tensionYLimit || 0 < compressionYLimit) return false;

            return true;
        }

        public double GetFrictionCoefficient()
        {
            return frictionCoefficient;
        }

        /// <summary>
        /// A non-detached edge returns the full shear limit. A detached edge returns friction times
        /// the negated compression, capped by the shear limit. For example, μ 0.6, compression
        /// -1000 and shear 800 give min(600, 800) = 600. Compression within 1e-6 of zero gives 0.
        /// </summary>
        public double GetShear(double compression)
        {
            if (Math.Abs(shearPlasticLimit) < Tolerance)
            {
                return 0;
            }

            if (!isDetachedTensionY)
            {
                return shearPlasticLimit;
            }
            if (Math.Abs(compression) < Math.Pow(10, -6))
            {
                return 0;
            }

            return Math.Min(-frictionCoefficient * compression, shearPlasticLimit);
        }

        public bool IsShearLimitFromEdgeConnection()
        {
            return isShearLimitEdgeConnection;
        }
        
        /// <summary>
        /// Unlike compression, a set plastic limit replaces the material tension entirely rather
        /// than taking the minimum.
        /// </summary>
        private double CalculateYTensionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalY.Positive) < Tolerance)
            {
                return 0;
            }

            double limit = materialLimits.GetTension();
            if (plasticLimits.MovingLocalY.Positive != null)
            {
                limit = (double)plasticLimits.MovingLocalY.Positive;
            }

            return limit;
        }

        private double CalculateYCompressionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalY.Negative) < Tolerance)
            {
                return 0;
            }

            double yMaterialCompressionLimit = materialLimits.GetCompression();

            if (plasticLimits.MovingLocalY.Negative != null)
            {
                yMaterialCompressionLimit = Math.Min(yMaterialCompressionLimit, 
                                                     (double)plasticLimits.MovingLocalY.Negative);
            }

            return yMaterialCompressionLimit;
        }

        /// <summary>
        /// Starts from the material shear and caps it by each plastic X limit that is set, flagging
        /// an edge-connection limit when one is lower. For example, material 500, negative 400 and
        /// positive 300 give 300 with the flag set.
        /// </summary>
        private double CalculateShearPlasticLimit()
        {
            if (Math.Max(Math.Abs(stiffness.MovingLocalX.Negative), Math.Abs(stiffness.MovingLocalX.Positive)) < Tolerance)
            {
                return 0;
            }

            double limit = materialLimits.GetShear();

            if (plasticLimits.MovingLocalX.Negative != null)
            {
                if (plasticLimits.MovingLocalX.Negative < limit)
                {
                    isShearLimitEdgeConnection = true;
                }
                limit = Math.Min(limit, (double)plasticLimits.MovingLocalX.Negative);
            }

            if (plasticLimits.MovingLocalX.Positive != null)
            {
                if (plasticLimits.MovingLocalX.Positive < limit)
                {
                    isShearLimitEdgeConnection = true;
                }
                limit = Math.Min(limit, (double)plasticLimits.MovingLocalX.Positive);                
            }

            return limit;
        }

        private double CalculateZTensionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalZ.Positive) < Tolerance)
            {
                return 0;
            }

            // With no plastic limit set, 1e12 stands in as an effectively unbounded Z capacity.
            return plasticLimits.MovingLocalZ.Positive ?? Math.Pow(10, 12);
        }

        private double CalculateZCompressionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalZ.Negative) < Tolerance)
            {
                return 0;
            }

            return plasticLimits.MovingLocalZ.Negative ?? Math.Pow(10, 12);
        }

        /// <summary>
        /// Builds a new edge with negative Y stiffness removed, so its compression limit is 0. On a
        /// detached edge it also removes X stiffness, so shear is 0 unless the edge value of 1e9
        /// applies. The result is not detached, has friction 1 and has zero Z limits.
        /// </summary>
        public PlasticEdgeLimit3D ConvertToFreeCompression()
        {
            // A shear limit within 1e-6 below 1e9 counts as the edge value set in the first
            // constructor.
            bool isShearPure = Math.Pow(10, 9) < shearPlasticLimit + Math.Pow(10, -6);
            IStiffnesses copyStiffness = stiffness.DeepCopy();
            copyStiffness.MovingLocalY.Negative = 0;
            if (isDetachedTensionY)
            {
                copyStiffness.MovingLocalX.Positive = 0;
                copyStiffness.MovingLocalX.Negative = 0;
            }
            return new PlasticEdgeLimit3D(isShearPure, materialLimits, plasticLimits, copyStiffness, false, 0);
        }

        public PlasticEdgeLimit3D Unlimit()
        {
            bool isShearPure = Math.Pow(10, 9) < shearPlasticLimit + Math.Pow(10, -6);
            // Keeps the material limits and friction, swaps in fresh plastic limits and high
            // stiffnesses, and marks the new edge as detached.
            return new PlasticEdgeLimit3D(isShearPure, materialLimits, new PlasticLimits(), new Stiffnesses().High(), true, frictionCoefficient);
        }

        /// <summary>
        /// After this, GetShear(compression) uses the stored friction coefficient, which is 1 if
        /// the edge was not built as detached.
        /// </summary>
        public void SetDetach()
        {
            tensionYLimit = 0;
            isDetachedTensionY = true;
        }
    }
}
