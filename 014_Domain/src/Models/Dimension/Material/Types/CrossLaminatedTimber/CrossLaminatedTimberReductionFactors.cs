/*
 * Reduction factors attached to a cross-laminated timber material through
 * GuidCrossLaminatedMaterial. The copy constructor copies Manufacture, Type and the four r factors
 * from a DTO, and ConvertToDto returns the instance itself instead of a new DTO.
 */
using Domain.DataTransferObject.Material.Types.CrossLaminatedTimber;

namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber {
    public class CrossLaminatedTimberReductionFactors : CrossLaminatedTimberReductionFactorsDto, ICrossLaminatedTimberReductionFactors, IDto<CrossLaminatedTimberReductionFactorsDto> {


        public CrossLaminatedTimberReductionFactors() {


        }

        public CrossLaminatedTimberReductionFactors(CrossLaminatedTimberReductionFactorsDto dto) {
            Guid = dto.Guid;
            GuidCrossLaminatedMaterial = dto.GuidCrossLaminatedMaterial;
            Manufacture = dto.Manufacture;
            Type = dto.Type;
            r33 = dto.r33;
            r66 = dto.r66;
            r77 = dto.r77;
            r88 = dto.r88;

        }

        public CrossLaminatedTimberReductionFactorsDto ConvertToDto() {


            return this;

        }

    }
}
