/*
 * Holds one internal panel as a Guid and a geometry, which can be built from a DTO, turned back
 * into one, or copied deeply or shallowly.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.Mark.Panels;
using Domain.Models.Dimension.GeometryParts;

namespace Domain.Models.Dimension.Mark.Panels
{
    public class InternalPanel : IInternalPanel, IDto<InternalPanelDto>
    {
        public InternalPanel()
        {
        }

        public InternalPanel(InternalPanelDto dto)
        {
            Guid = dto.Guid;
            Geometry = new GeometryParts.Geometry(dto.Geometry);
        }

        public Guid Guid { get; set; }
        public IGeometry Geometry { get; set; }

        public InternalPanelDto ConvertToDto()
        {
            return new InternalPanelDto
            {
                Guid = Guid,
                Geometry = ((GeometryParts.Geometry)Geometry).ConvertToDto()
            };
        }

        public IInternalPanel DeepCopy()
        {
            return new InternalPanel
            { 
                Guid = Guid, 
                Geometry = Geometry.DeepCopy() 
            };
        }

        public IInternalPanel ShallowCopy()
        {
            // MemberwiseClone copies field values, so the clone points to the same Geometry object
            // as the original, unlike DeepCopy.
            return (InternalPanel)MemberwiseClone();
        }
    }
}
