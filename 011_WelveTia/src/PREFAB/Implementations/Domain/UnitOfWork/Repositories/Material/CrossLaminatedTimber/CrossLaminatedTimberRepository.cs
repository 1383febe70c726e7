/*
 * Binds the shared base repository to ICrossLaminatedTimber for the
 * ICrossLaminatedTimberRepository interface and adds no lookups of its own. It offers an empty
 * constructor and one that hands an initial collection to the base.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.CrossLaminatedTimber
{
    public class CrossLaminatedTimberRepository : WelveTia.Implementations.Domain
        .UnitOfWork.Repository<ICrossLaminatedTimber>, ICrossLaminatedTimberRepository
    {
        public CrossLaminatedTimberRepository()
        {

        }

        public CrossLaminatedTimberRepository(IEnumerable<ICrossLaminatedTimber> context) : base(context)
        {

        }
    }
}
