/*
 * Links a section to a material purely through Guids, plus a third Guid for a combined section
 * material; this interface holds no object references.
 */
using System;
using Common;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Section;
using MaterialType = Domain.DataTransferObject.Enums.MaterialType;

namespace Domain.Models.Dimension.SectionMaterial
{
    public interface ISectionMaterial : IModel,ICloneable<ISectionMaterial>
    {
        Guid CombinedSectionMaterialGuid { get; set; }

        Guid SectionGuid { get; set; }

        Guid MaterialGuid { get; set; }

    }
}
