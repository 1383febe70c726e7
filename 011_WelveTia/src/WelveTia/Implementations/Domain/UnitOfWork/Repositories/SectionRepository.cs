/*
 * Stores ISection items using only what Repository<ISection> provides, with no queries of its own.
 */
using Domain.Models.Dimension.Section;
using Domain.UnitOfWork.Repository;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class SectionRepository : Repository<ISection>, ISectionRepository
    {
        public SectionRepository(IEnumerable<ISection> context) : base(context)
        {
        }
    }
}
