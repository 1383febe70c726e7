/*
 * Stiffness values and rho for an orthotropic shell material, joined to it by
 * GuidOrthotropicShellMaterial. The copy constructor takes the ten values from a DTO: paired _k0
 * and _k90 entries plus Gv_k and rho. ConvertToDto returns the instance itself.
 */
using Domain.DataTransferObject.Material.Types.OrthotropicShell;

namespace Domain.Models.Dimension.Material.Types.OrthotropicShell {
    public class OrthotropicShellStiffness : OrthotropicShellStiffnessDto, IOrthotropicShellStiffness, IDto<OrthotropicShellStiffnessDto> {


        public OrthotropicShellStiffness() {


        }


        public OrthotropicShellStiffness(OrthotropicShellStiffnessDto dto) {

            Guid = dto.Guid;
            GuidOrthotropicShellMaterial = dto.GuidOrthotropicShellMaterial;

            Em_k0 = dto.Em_k0;
            Em_k90 = dto.Em_k90;
            Et_k0 = dto.Et_k0;
            Et_k90 = dto.Et_k90;
            Ec_k0 = dto.Ec_k0;
            Ec_k90 = dto.Ec_k90;
            Gr_k0 = dto.Gr_k0;
            Gr_k90 = dto.Gr_k90;
            Gv_k = dto.Gv_k;
            rho = dto.rho;
        }

        public OrthotropicShellStiffnessDto ConvertToDto() {


            return this;

        }


    }
}
