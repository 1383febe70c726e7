/*
 * Service factors for an orthotropic shell material, linked by GuidOrthotropicShellMaterial. They
 * are three kdef values plus three kmod values for each of five groups: permanent, long-term,
 * medium-term, short-term and instantaneous. The copy constructor takes all eighteen factors from
 * a DTO, and ConvertToDto returns this instance rather than a new DTO.
 */
using Domain.DataTransferObject.Material.Types.OrthotropicShell;

namespace Domain.Models.Dimension.Material.Types.OrthotropicShell {
    public class OrthotropicShellServiceFactors : OrthotropicShellServiceFactorsDto, IOrthotropicShellServiceFactors, IDto<OrthotropicShellServiceFactorsDto> {


        public OrthotropicShellServiceFactors() {


        }

        public OrthotropicShellServiceFactors(OrthotropicShellServiceFactorsDto dto) {

            // Fields are copied one by one, so a factor added to the DTO needs its own line here
            // or it keeps its default.
            Guid = dto.Guid;
            GuidOrthotropicShellMaterial = dto.GuidOrthotropicShellMaterial;
            kdef1 = dto.kdef1;
            kdef2 = dto.kdef2;
            kdef3 = dto.kdef3;

            kmodPermanent1 = dto.kmodPermanent1;
            kmodPermanent2 = dto.kmodPermanent2;
            kmodPermanent3 = dto.kmodPermanent3;

            kmodLongterm1 = dto.kmodLongterm1;
            kmodLongterm2 = dto.kmodLongterm2;
            kmodLongterm3 = dto.kmodLongterm3;

            kmodMediumterm1 = dto.kmodMediumterm1;
            kmodMediumterm2 = dto.kmodMediumterm2;
            kmodMediumterm3 = dto.kmodMediumterm3;

            kmodShortterm1 = dto.kmodShortterm1;
            kmodShortterm2 = dto.kmodShortterm2;
            kmodShortterm3 = dto.kmodShortterm3;

            kmodInstantaneous1 = dto.kmodInstantaneous1;
            kmodInstantaneous2 = dto.kmodInstantaneous2;
            kmodInstantaneous3 = dto.kmodInstantaneous3;
       

        }

        public OrthotropicShellServiceFactorsDto ConvertToDto() {


            return this;

        }


    }
}
