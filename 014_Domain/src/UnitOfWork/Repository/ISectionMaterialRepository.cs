/*
 * Declares section material storage and section-based queries. It can return the whole set as a
 * nested sequence of groups, one section's entries, or only the material Guids or section part
 * Guids within a section.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.SectionMaterial;

namespace Domain.UnitOfWork.Repository
{
    public interface ISectionMaterialRepository : IRepository<ISectionMaterial>
    {
        /// <summary>
        /// Returns Guids only, named as unique combined section materials.
        /// </summary>
        IEnumerable<System.Guid> GetAllUniqueCombinedSectionMaterialGuid();

        IEnumerable<IEnumerable<ISectionMaterial>> GetAllSectionMaterials();

        IEnumerable<ISectionMaterial> GetAllSectionMaterialsInSection(System.Guid sectionGuid);

        IEnumerable<System.Guid> GetAllMaterialsInSection(System.Guid sectionGuid);

        IEnumerable<System.Guid> GetAllSectionPartsInSection(System.Guid sectionGuid);

    }
}
