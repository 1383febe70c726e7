/*
 * Domain material that inherits its fields from the transfer object it wraps. The copy constructor
 * copies four fields, so DeepCopy yields a separate instance, while ConvertToDto returns this same
 * object.
 */
using Domain.DataTransferObject.Material;

namespace Domain.Models.Dimension.Material {
    public class Material : MaterialDto, IMaterial, IDto<MaterialDto> {
        public Material() {

        }

        public Material(MaterialDto dto) {

            Guid = dto.Guid;
            Name = dto.Name;
            MaterialType = dto.MaterialType;
            MaterialPropertyGuid = dto.MaterialPropertyGuid;

        }

        public IMaterial DeepCopy() {

            return new Material(this);
        }

        public MaterialDto ConvertToDto() {
            return this;

        }
    }
}
