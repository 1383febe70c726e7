/*
 * Describes a cross-section as an IModel: a name, section and material type enums, three name
 * parts (code, type and size), and the shape held as IGeometry. It is cloneable to ISection.
 */
using System;
using Common;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.SectionMaterial;

namespace Domain.Models.Dimension.Section
{
    public interface ISection : IModel, ICloneable<ISection>
    {
        /// <summary>
        /// Name = Alias
        /// </summary>
        string Name { get; set; }
        SectionType SectionType { get; set; }

        MaterialType MaterialType { get; set; }
        string NameCode { get; set; }
        string NameType { get; set; }
        string NameSize { get; set; }
        IGeometry Geometry { get; set; }
    }
}
