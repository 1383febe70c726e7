/*
 * Domain model for the transverse shear stiffness terms XZ and YZ. It copies them from its DTO
 * base or returns itself as that DTO, and supports deep and shallow cloning.
 */
using Common.FileManagement;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class ShearStiffnessFEM : ShearStiffnessFEMDto, IShearStiffnessFEM
    {
        public ShearStiffnessFEM()
        {
            
        }
        public ShearStiffnessFEM(ShearStiffnessFEMDto dto)
        {
            XZ = dto.XZ;
            YZ = dto.YZ;
        }
        public IShearStiffnessFEM DeepCopy()
        {
            return new ShearStiffnessFEM{XZ=XZ,YZ=YZ};
        }

        public IShearStiffnessFEM ShallowCopy()
        {
            return (IShearStiffnessFEM)MemberwiseClone();
        }

        public ShearStiffnessFEMDto ConvertToDto()
        {
            // Returns this same instance, so the DTO and the model are one object.
            return this;
        }
    }
}
