/*
 * Strength values for an orthotropic shell material, joined to it by GuidOrthotropicShellMaterial:
 * four pairs of _k0 and _k90 entries plus fv_k. The copy constructor takes them from a DTO, and
 * ConvertToDto returns this instance, so the DTO and the model share state.
 */
using Domain.DataTransferObject.Material.Types.OrthotropicShell;

namespace Domain.Models.Dimension.Material.Types.OrthotropicShell {
    public class OrthotropicShellStrength : OrthotropicShellStrengthDto, IOrthotropicShellStrength, IDto<OrthotropicShellStrengthDto> {


        public OrthotropicShellStrength() {


        }


        public OrthotropicShellStrength(OrthotropicShellStrengthDto dto) {

            Guid = dto.Guid;
            GuidOrthotropicShellMaterial = dto.GuidOrthotropicShellMaterial;
            fm_k0 = dto.fm_k0;
            fm_k90 = dto.fm_k90;
            ft_k0 = dto.ft_k0;
            ft_k90 = dto.ft_k90;
            fc_k0 = dto.fc_k0;
            fc_k90 = dto.fc_k90;
            fr_k0 = dto.fr_k0;
            fr_k90 = dto.fr_k90;
            fv_k = dto.fv_k;

        }

        public OrthotropicShellStrengthDto ConvertToDto() {


            return this;

        }


    }
}
