/*
 * Holds cross-laminated timber reduction factor sets in the shared base repository and adds one
 * lookup, which finds the set that belongs to a given cross-laminated material id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.CrossLaminatedTimber
{
    public class CrossLaminatedTimberReductionFactorsRepository :
        WelveTia.Implementations.Domain.UnitOfWork.Repository<ICrossLaminatedTimberReductionFactors>
        , ICrossLaminatedTimberReductionFactorsRepository
    {
        public CrossLaminatedTimberReductionFactorsRepository()
        {

        }

        public CrossLaminatedTimberReductionFactorsRepository(IEnumerable<ICrossLaminatedTimberReductionFactors> context) : base(context)
        {

        }

        public ICrossLaminatedTimberReductionFactors GetCrossLaminatedMaterial(Guid guidCrossLaminatedMaterial)
        {
            // Returns the first entry whose GuidCrossLaminatedMaterial matches, so when several
            // share an id only one is seen. With no match the result is null, since the element
            // type is an interface.
            return Context.Values.FirstOrDefault(x => x.GuidCrossLaminatedMaterial == guidCrossLaminatedMaterial);
        }
    }
}
