/*
 * One layer of a cross-laminated timber build-up, tied to its material by
 * GuidCrossLaminatedMaterial and holding its thickness, density and the other layer values. The
 * copy constructor takes those fields from a layer DTO, GetWeightPerSquareMeter derives an area
 * weight from two of them, and ConvertToDto returns the instance itself.
 */
using Domain.DataTransferObject.Material.Types.CrossLaminatedTimber;

namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber {
    public class CrossLaminatedTimberLayer : CrossLaminatedTimberLayerDto, ICrossLaminatedTimberLayer, IDto<CrossLaminatedTimberLayerDto> {


        public CrossLaminatedTimberLayer() {


        }


        public CrossLaminatedTimberLayer(CrossLaminatedTimberLayerDto dto) {
            Guid = dto.Guid;
            GuidCrossLaminatedMaterial = dto.GuidCrossLaminatedMaterial;
            MaterialName = dto.MaterialName;
            Thickness = dto.Thickness;
            Theta = dto.Theta;
            Ex = dto.Ex;
            Ey = dto.Ey;
            nuxy = dto.nuxy;
            Gxy = dto.Gxy;
            Gxz = dto.Gxz;
            Gyz = dto.Gyz;
            Density = dto.Density;
            BendingParallelToGrainCharacteristic = dto.BendingParallelToGrainCharacteristic;
            BendingPerpendicularToGrainCharacteristic = dto.BendingPerpendicularToGrainCharacteristic;
            TensionParallelToGrainCharacteristic = dto.TensionParallelToGrainCharacteristic;
            TensionPerpendicularToGrainCharacteristic = dto.TensionPerpendicularToGrainCharacteristic;
            CompressionParallelToGrainCharacteristic = dto.CompressionParallelToGrainCharacteristic;
            CompressionPerpendicularToGrainCharacteristic = dto.CompressionPerpendicularToGrainCharacteristic;
            fxyk = dto.fxyk;
            fvk = dto.fvk;
            fRk = dto.fRk;
            fTork = dto.fTork;

        }

        /// <summary>
        /// Density times Thickness, so the unit follows theirs. For example, density 450 and
        /// thickness 0.04 give 18, and a zero thickness gives zero.
        /// </summary>
        public double GetWeightPerSquareMeter() => Density * Thickness;





        public CrossLaminatedTimberLayerDto ConvertToDto() {


            // Returns this same instance, so the DTO and the model share state.
            return this;

        }

    } 
}
