/*
 * Building storey with an id, a name and a height. It is built from, or returned as, its DTO base,
 * and exposes its level as a horizontal plane.
 */
using Common.FileManagement;
using Common.Geometry;
using Domain.DataTransferObject.Storey;

namespace Domain.Models.Dimension.Storey
{
    public class Storey:StoreyDto, IStorey, IDto<StoreyDto>
    {
        public Storey()
        {
        }

        public Storey(StoreyDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            Height = dto.Height;
        }

        public Plane GetStoreyPlane()
        {
            // The plane passes through (0, 0, Height) with normal +Z, so a storey of height 3.5
            // gives the plane z = 3.5.
            return Plane.NewPlane().PointOnPlane(0, 0, Height).NormalVector(0,0,1);
        }

        public StoreyDto ConvertToDto()
        {
            return this;
        }

        public IStorey DeepCopy()
        {
            return new Storey()
            {
                Guid=Guid,
                Height = Height,
                Name = Name,
            };
        }

        public IStorey ShallowCopy()
        {
            return (IStorey) MemberwiseClone();
        }
    }
}
