/*
 * Domain model for a stiffness matrix with XX, XY, YY and GXY terms. It copies these terms from a
 * DTO, can clone itself deeply or shallowly, and returns itself as the DTO because it inherits
 * from that DTO.
 */
using Common.FileManagement;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class MatrixStiffnessFEM : MatrixStiffnessFEMDto, IMatrixStiffnessFEM
    {
        public MatrixStiffnessFEM()
        {
            
        }
        public MatrixStiffnessFEM(MatrixStiffnessFEMDto dto)
        {
            XX = dto.XX;
            XY = dto.XY;
            YY = dto.YY;
            GXY = dto.GXY;
        }
        public IMatrixStiffnessFEM DeepCopy()
        {
            return new MatrixStiffnessFEM{XX=XX,XY=XY,YY=YY,GXY=GXY};
        }

        public IMatrixStiffnessFEM ShallowCopy()
        {
            return (IMatrixStiffnessFEM) MemberwiseClone();
        }

        public MatrixStiffnessFEMDto ConvertToDto()
        {
            // No new DTO is built, because the returned object is this same instance, so later
            // edits to the DTO also change the model.
            return this;
        }
    }
}
