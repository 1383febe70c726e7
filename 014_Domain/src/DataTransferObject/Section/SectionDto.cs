/*
 * Describes one cross-section by names, types and outline; its material is not held here but
 * linked through SectionMaterialDto by this section's Guid.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;

namespace Domain.DataTransferObject.Section
{
    /// <summary>
    /// A cross-section with its names and outline.
    /// </summary>
    public class SectionDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public SectionType SectionType { get; set; }
        public MaterialType MaterialType { get; set; }
        public string NameCode { get; set; }
        public string NameType { get; set; }
        public string NameSize { get; set; }
        /// <summary>
        /// A reference type, so it is null on a new instance until set.
        /// </summary>
        public GeometryDto Geometry { get; set; }
    }
}
