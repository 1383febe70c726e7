using System;

namespace Domain.DataTransferObject.SectionMaterial
{
    /// <summary>
    /// Links one part of a section to its material.
    /// </summary>
    public class SectionMaterialDto
    {
        public Guid Guid { get; set; }
        public Guid CombinedSectionMaterialGuid { get; set; }
        public Guid SectionGuid { get; set; }
        public Guid MaterialGuid { get; set; }
    }
}
