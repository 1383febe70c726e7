/*
 * Declares storage of orthotropic shell strengths, with a lookup returning one strength object
 * rather than a sequence for a material Guid.
 */
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.UnitOfWork.Repository;
using System;
using DataStructureDimension.Enums;

namespace Domain.UnitOfWork.Repository.Material.OrthotropicShell
{
    public interface IOrthotropicShellStrengthsRepository : IRepository<IOrthotropicShellStrength>
    {
        IOrthotropicShellStrength GetOrthotropicShellMaterial(System.Guid guidOrthotropicShellMaterial);
    }
}
