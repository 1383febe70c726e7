/*
 * Timber material model that is its own transfer object. The copy constructor copies the
 * characteristic strengths, the elasticity and rigidity values and both densities from a
 * TimberDto. ConvertToDto returns the same instance, so editing the returned DTO edits the model.
 * A separate copy is made by passing an instance to the copy constructor, which accepts it because
 * Timber is a TimberDto.
 */
using Domain.DataTransferObject.Material.Types;

namespace Domain.Models.Dimension.Material.Types {
    public class Timber : TimberDto, ITimber, IDto<TimberDto> {
        public Timber() {

        }

        /// <summary>
        /// Every listed property is copied by hand, so one added to TimberDto must also be assigned
        /// here.
        /// </summary>
        public Timber(TimberDto dto) {
            Guid = dto.Guid;
            BendingParallelToGrainCharacteristic = dto.BendingParallelToGrainCharacteristic;
            BendingPerpendicularToGrainCharacteristic = dto.BendingPerpendicularToGrainCharacteristic;
            TensionParallelToGrainCharacteristic = dto.TensionParallelToGrainCharacteristic;
            TensionPerpendicularToGrainCharacteristic = dto.TensionPerpendicularToGrainCharacteristic;
            CompressionParallelToGrainCharacteristic = dto.CompressionParallelToGrainCharacteristic;
            CompressionPerpendicularToGrainCharacteristic = dto.CompressionPerpendicularToGrainCharacteristic;
            ShearCharacteristic = dto.ShearCharacteristic;
            ElasticityModulusMeanParallelToGrainMean = dto.ElasticityModulusMeanParallelToGrainMean;
            ElasticityModulusMeanPerpendicularToGrainMean = dto.ElasticityModulusMeanPerpendicularToGrainMean;
            ElasticityModulusCharacteristic = dto.ElasticityModulusCharacteristic;
            RigidityModulusMean = dto.RigidityModulusMean;
            RigidityModulusCharacteristic = dto.RigidityModulusCharacteristic;
            Density = dto.Density;
            DensityCharacteristic = dto.DensityCharacteristic;
        }


        public TimberDto ConvertToDto() {
            return this;

        }
    }
}
