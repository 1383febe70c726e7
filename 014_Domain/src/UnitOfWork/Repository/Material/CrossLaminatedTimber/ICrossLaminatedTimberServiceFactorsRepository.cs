/*
 * Declares storage of cross-laminated timber service factors. The extra lookup returns one factors
 * object, not a sequence, for a cross-laminated material Guid.
 */
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using System;
using DataStructureDimension.Enums;

namespace Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberServiceFactorsRepository : IRepository<ICrossLaminatedTimberServiceFactors>
    {
        ICrossLaminatedTimberServiceFactors GetCrossLaminatedMaterial(System.Guid guidCrossLaminatedMaterial);
    }
}
