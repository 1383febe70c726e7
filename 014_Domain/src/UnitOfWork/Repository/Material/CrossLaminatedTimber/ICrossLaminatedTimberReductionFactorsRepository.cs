/*
 * Declares storage of cross-laminated timber reduction factors. The extra lookup returns one
 * factors object, not a sequence, for a cross-laminated material Guid.
 */
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using System;
using DataStructureDimension.Enums;

namespace Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberReductionFactorsRepository : IRepository<ICrossLaminatedTimberReductionFactors>
    {
        ICrossLaminatedTimberReductionFactors GetCrossLaminatedMaterial(System.Guid guidCrossLaminatedMaterial);
    }
}
