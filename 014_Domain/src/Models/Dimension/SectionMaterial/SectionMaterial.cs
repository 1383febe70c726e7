/*
 * SectionMaterial links a section to a material by their Guids, and it has a Guid of its own plus
 * a CombinedSectionMaterialGuid. A new instance gets fresh values for both of its own Guids, while
 * the DTO constructor and DeepCopy carry them over unchanged. Equals looks only at the section and
 * material links, so two records with different Guids but the same pair count as equal.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.SectionMaterial;

namespace Domain.Models.Dimension.SectionMaterial
{
    public class SectionMaterial : SectionMaterialDto,
        // Inheritance
        ISectionMaterial, IModel,
        // Interfaces
        ICloneable<ISectionMaterial>, IEquatable<SectionMaterial>, IDto<SectionMaterialDto>
    {
        #region Constructors
        public SectionMaterial()
        {
            // Each new instance gets two distinct random Guids. DeepCopy and the DTO constructor
            // then overwrite them.
            Guid = Guid.NewGuid();
            CombinedSectionMaterialGuid = Guid.NewGuid();
        }

        public SectionMaterial(SectionMaterialDto dto)
        {
            Guid = dto.Guid;
            CombinedSectionMaterialGuid = dto.CombinedSectionMaterialGuid;
            SectionGuid = dto.SectionGuid;
            MaterialGuid = dto.MaterialGuid;
        }
        #endregion

        #region ICloneable
        public ISectionMaterial DeepCopy()
        {
            return new SectionMaterial
            {
                Guid = Guid,
                CombinedSectionMaterialGuid = CombinedSectionMaterialGuid,
                SectionGuid = SectionGuid,
                MaterialGuid = MaterialGuid
            };
        }
        public ISectionMaterial ShallowCopy()
        {
            return (ISectionMaterial)MemberwiseClone();
        }
        #endregion

        #region Object
        public bool Equals(SectionMaterial other)
        {
            if (other is null) return false;
            // Guid and CombinedSectionMaterialGuid are left out on purpose, so equality means
            // "same section paired with same material".
            if (SectionGuid != other.SectionGuid) return false;
            if (MaterialGuid != other.MaterialGuid) return false;
            return true;
        }
        #endregion

        #region IDto
        public SectionMaterialDto ConvertToDto()
        {
            return new SectionMaterialDto
            {
                Guid = Guid,
                CombinedSectionMaterialGuid = CombinedSectionMaterialGuid,
                SectionGuid = SectionGuid,
                MaterialGuid = MaterialGuid
            };
        }
        #endregion

    }
}
