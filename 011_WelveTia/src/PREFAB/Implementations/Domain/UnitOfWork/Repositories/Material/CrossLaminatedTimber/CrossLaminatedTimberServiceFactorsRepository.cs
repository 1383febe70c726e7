/*
 * Holds cross-laminated timber service factor sets in the shared base repository and adds one
 * lookup, which finds the set that belongs to a given cross-laminated material id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.CrossLaminatedTimber
{
    public class CrossLaminatedTimberServiceFactorsRepository :
        WelveTia.Implementations.Domain.UnitOfWork.Repository<ICrossLaminatedTimberServiceFactors>
        , ICrossLaminatedTimberServiceFactorsRepository
    {
        public CrossLaminatedTimberServiceFactorsRepository()
        {

        }

        public CrossLaminatedTimberServiceFactorsRepository(IEnumerable<ICrossLaminatedTimberServiceFactors> context)
            : base(context)
        {

        }

        public ICrossLaminatedTimberServiceFactors GetCrossLaminatedMaterial(Guid guidCrossLaminatedMaterial)
        {
            // Returns the first entry whose GuidCrossLaminatedMaterial matches, so when several
            // share an id only one is seen. With no match the result is null, since the element
            // type is an interface.
            return Context.Values.FirstOrDefault(x => x.GuidCrossLaminatedMaterial == guidCrossLaminatedMaterial);
        }
    }
}
