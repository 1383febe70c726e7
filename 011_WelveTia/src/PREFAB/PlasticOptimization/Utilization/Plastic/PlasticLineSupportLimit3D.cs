/*
 * Derives a line support's Y and Z tension and compression limits and its shear limit once, in the
 * constructor, from stiffnesses and plastic limits. It then sets the resultant's Y and Z force
 * types from those limits. Each limit is 0 when the matching stiffness is below 10^-6 in
 * magnitude, the given plastic limit when one is set, and 10^12 when that limit is null. The
 * classification queries only read these fixed values.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Stiffness;

using PREFAB.PlasticOptimization.Utilization.Resultant;

using System;

namespace PREFAB.PlasticOptimization.Utilization.Plastic{
    public class PlasticLineSupportLimit3D : IEdgeForce3D {
        private readonly IPlasticLimits plasticLimits;
        private readonly IStiffnesses stiffness;
        private readonly DetachEnum detachDirection;
        private readonly double frictionCoefficient;

        private readonly double compressionYLimit;
        private readonly double tensionYLimit;

        private readonly double compressionZLimit;
        private readonly double tensionZLimit;

        private readonly double shearPlasticLimit;

        private readonly double tolerance = System.Math.Pow(10, -6);


        /// <summary>
        /// The fields read by the Calculate methods, plasticLimits and stiffness, are assigned
        /// before those methods run.
        /// </summary>
        public PlasticLineSupportLimit3D(Resultant3D resultant, IPlasticLimits plasticLimits, IStiffnesses stiffness, DetachEnum detachDirection, double frictionCoefficient){
            this.plasticLimits = plasticLimits;
            this.stiffness = stiffness;
            this.detachDirection = detachDirection;
            this.frictionCoefficient = frictionCoefficient;

            this.tensionYLimit = CalculateYTensionLimit();
            this.compressionYLimit = CalculateYCompressionLimit();

            this.tensionZLimit = CalculateZTensionLimit();
            this.compressionZLimit = CalculateZCompressionLimit();

            this.shearPlasticLimit = CalculateShearPlasticLimit();

            // Here the compression limit is passed first and the tension limit second, for both Y
            // and Z. Each flag is true when its limit exceeds 10^-6.
            resultant.ForceY.SetNormalForceType(tolerance < compressionYLimit, tolerance < tensionYLimit);
            resultant.ForceZ.SetNormalForceType(tolerance < compressionZLimit, tolerance < tensionZLimit);
        }

        public double GetShear(){
            return shearPlasticLimit;
        }

        public bool IsDetachedTensionY(){
            return detachDirection == DetachEnum.YLocalDirectionTension;
        }

        public bool IsDetachedTensionZ(){
            return detachDirection == DetachEnum.ZLocalDirectionTension;
        }

        /// <summary>
        /// True only when all four normal limits are within 10^-6 of zero and the shear limit is
        /// not.
        /// </summary>
        public bool IsPureShear(){
            if (Math.Abs(compressionYLimit) > tolerance){
                return false;
            }

            if (Math.Abs(tensionYLimit) > tolerance){
                return false;
            }

            if (Math.Abs(compressionZLimit) > tolerance){
                return false;
            }

            if (Math.Abs(tensionZLimit) > tolerance){
                return false;
            }

            return Math.Abs(shearPlasticLimit) > tolerance;
        }

        /// <summary>
        /// A pure-shear support counts as free when its shear limit is at most 0.1 in magnitude.
        /// For example, 0.05 is free and 0.5 is not.
        /// </summary>
        public bool IsFree(){
            if (!IsPureShear()){
                return false;
            }

            if (0.1 < Math.Abs(shearPlasticLimit)){
                return false;
            }

            return true;
        }

        public double GetFrictionCoefficient(){
            return Math.Pow(10, 12);
        }

        public double GetYTension(){
            return tensionYLimit;
        }


        public double GetYCompression(){
            return compressionYLimit;
        }

        public double GetZTension(){
            return tensionZLimit;
        }

        public double GetZCompression(){
            return compressionZLimit;
        }




        /// <summary>
        /// Positive movement in local Y gives tension. With zero stiffness the limit is 0 even when
        /// a plastic limit is given.
        /// </summary>
        private double CalculateYTensionLimit(){
            if (Math.Abs(stiffness.MovingLocalY.Positive) < tolerance){
                return 0;
            }

            var yTensionLimit = plasticLimits.MovingLocalY.Positive;
            return yTensionLimit ?? Math.Pow(10, 12);
        }

        /// <summary>
        /// Negative movement in local Y gives compression, following the same zero-stiffness and
        /// null rules.
        /// </summary>
        private double CalculateYCompressionLimit(){
            if (Math.Abs(stiffness.MovingLocalY.Negative) < tolerance){
                return 0;
            }

            var yCompressionLimit = plasticLimits.MovingLocalY.Negative;
            return yCompressionLimit ?? Math.Pow(10, 12);
        }

        /// <summary>
        /// Z follows the same scheme: positive movement gives tension, and negative movement gives
        /// compression.
        /// </summary>
        private double CalculateZTensionLimit(){
            if (Math.Abs(stiffness.MovingLocalZ.Positive) < tolerance){
                return 0;
            }

            var zTensionLimit = plasticLimits.MovingLocalZ.Positive;
            return zTensionLimit ?? Math.Pow(10, 12);
        }

        private double CalculateZCompressionLimit(){
            if (Math.Abs(stiffness.MovingLocalZ.Negative) < tolerance){
                return 0;
            }

            var zCompressionLimit = plasticLimits.MovingLocalZ.Negative;
            return zCompressionLimit ?? Math.Pow(10, 12);
        }

        /// <summary>
        /// Shear takes the smaller of the X plastic limits that are set, starting from 10^12.
        /// Example: negative 300 with positive null gives 300, both null gives 10^12, and stiffness
        /// below 10^-6 in both X directions gives 0.
        /// </summary>
        private double CalculateShearPlasticLimit(){
            if (System.Math.Max(Math.Abs(stiffness.MovingLocalX.Negative), Math.Abs(stiffness.MovingLocalX.Positive)) < tolerance){
                return 0;
            }

            var shearPlasticLimit = Math.Pow(10, 12);
            var xNegative = plasticLimits.MovingLocalX.Negative;
            if (xNegative != null){
                shearPlasticLimit = Math.Min(shearPlasticLimit, (double)xNegative);
            }

            var xPositive = plasticLimits.MovingLocalX.Positive;
            if (xPositive != null){
                shearPlasticLimit = Math.Min(shearPlasticLimit, (double)xPositive);
            }

            return shearPlasticLimit;
        }


    }
}
