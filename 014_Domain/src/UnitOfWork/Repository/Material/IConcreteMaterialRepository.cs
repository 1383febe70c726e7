/*
 * Declares concrete material storage plus two computed doubles per material Guid. One is an
 * effectiveness factor that depends on the national annex. The other is an upper shear limit that
 * also depends on the load combination type.
 */
using System;
using Domain.Models.Dimension.Material.Types;
using Common.Enum;
using DataStructureDimension.Enums;

namespace Domain.UnitOfWork.Repository.Material
{
    public interface IConcreteMaterialRepository : IRepository<IConcrete>
    {
        double EffectivenessFactor(System.Guid guid, NationalAnnexEnum nationalAnnex);
        double UpperShearLimit(System.Guid guid, NationalAnnexEnum nationalAnnex, LoadCombinationType loadCombinationType);
    }
}
