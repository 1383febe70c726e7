/*
 * Three kdef values linked to a cross-laminated timber material by GuidCrossLaminatedMaterial. The
 * copy constructor takes them from a DTO, and ConvertToDto returns this instance, so changes to
 * the returned DTO reach the model.
 */
using Domain.DataTransferObject.Material.Types.CrossLaminatedTimber;

namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber {
    public class CrossLaminatedTimberServiceFactors : CrossLaminatedTimberServiceFactorsDto, ICrossLaminatedTimberServiceFactors, IDto<CrossLaminatedTimberServiceFactorsDto> {


        public CrossLaminatedTimberServiceFactors() {


        }


        public CrossLaminatedTimberServiceFactors(CrossLaminatedTimberServiceFactorsDto dto) {

            Guid = dto.Guid;
            GuidCrossLaminatedMaterial = dto.GuidCrossLaminatedMaterial;
            kdef1 = dto.kdef1;
            kdef2 = dto.kdef2;
            kdef3 = dto.kdef3;


        }

        public CrossLaminatedTimberServiceFactorsDto ConvertToDto() {


            return this;

        }


    }
}
