/*
 * Declares storage of orthotropic shell stiffnesses, with a lookup returning one stiffness object
 * for a material Guid.
 */
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using System;
using DataStructureDimension.Enums;

namespace Domain.UnitOfWork.Repository.Material.OrthotropicShell
{
    public interface IOrthotropicShellStiffnessesRepository : IRepository<IOrthotropicShellStiffness>
    {
        IOrthotropicShellStiffness GetOrthotropicShellMaterial(System.Guid guidOrthotropicShellMaterial);
    }
}
