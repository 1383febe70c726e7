/*
 * Queries section-material records grouped by a combined section guid, where each record also
 * carries one MaterialGuid and one SectionGuid. Records come from GetAll on the
 * Repository<ISectionMaterial> base, and every query filters, groups or projects them by
 * CombinedSectionMaterialGuid.
 */
using Domain.Models.Dimension.SectionMaterial;
using Domain.UnitOfWork.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class SectionMaterialRepository : Repository<ISectionMaterial>, ISectionMaterialRepository
    {
        public SectionMaterialRepository(IEnumerable<ISectionMaterial> context) : base(context)
        {
        }

        /// <summary>
        /// The HashSet drops repeated guids, so each combined section appears once, in no defined
        /// order.
        /// </summary>
        public IEnumerable<Guid> GetAllUniqueCombinedSectionMaterialGuid()
        {
            return new HashSet<Guid>(GetAll().Select(x => x.CombinedSectionMaterialGuid));
        }

        /// <summary>
        /// Each inner sequence is a group of all records sharing one CombinedSectionMaterialGuid.
        /// Grouping is deferred until the result is enumerated.
        /// </summary>
        public IEnumerable<IEnumerable<ISectionMaterial>> GetAllSectionMaterials()
        {
            return GetAll().GroupBy(x => x.CombinedSectionMaterialGuid);
        }

        public IEnumerable<ISectionMaterial> GetAllSectionMaterialsInSection(Guid sectionGuid)
        {
            return GetAll().Where(x => x.CombinedSectionMaterialGuid == sectionGuid);
        }

        /// <summary>
        /// Duplicate material guids are not removed, and an unknown section guid gives an empty
        /// sequence.
        /// </summary>
        public IEnumerable<Guid> GetAllMaterialsInSection(Guid sectionGuid)
        {
            return GetAll().Where(x => x.CombinedSectionMaterialGuid == sectionGuid).Select(x => x.MaterialGuid);
        }

        public IEnumerable<Guid> GetAllSectionPartsInSection(Guid sectionGuid)
        {
            return GetAll().Where(x => x.CombinedSectionMaterialGuid == sectionGuid).Select(x => x.SectionGuid);
        }
    }
}
