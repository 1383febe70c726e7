/*
 * Holds the strength, modulus and density values of one timber material as plain doubles in one
 * region. All default to zero, so an unset property looks the same as a real zero.
 */
using System;

namespace Domain.DataTransferObject.Material.Types
{
    public class TimberDto
    {
        public Guid Guid { get; set; }

        #region Hardness and deformation

        public double BendingParallelToGrainCharacteristic { get; set; }
        public double BendingPerpendicularToGrainCharacteristic { get; set; }
        public double TensionParallelToGrainCharacteristic { get; set; }
        public double TensionPerpendicularToGrainCharacteristic { get; set; }
        public double CompressionParallelToGrainCharacteristic { get; set; }
        public double CompressionPerpendicularToGrainCharacteristic { get; set; }
        public double ShearCharacteristic { get; set; }

        /// <summary>
        /// The modulus property names repeat Mean at both ends; they stand as declared, so any
        /// mapping code must match them exactly.
        /// </summary>
        public double ElasticityModulusMeanParallelToGrainMean { get; set; }
        public double ElasticityModulusMeanPerpendicularToGrainMean { get; set; }
        public double ElasticityModulusCharacteristic { get; set; }
        public double RigidityModulusMean { get; set; }
        public double RigidityModulusCharacteristic { get; set; }

        public double Density { get; set; }
        public double DensityCharacteristic { get; set; }

        #endregion
    }
}
