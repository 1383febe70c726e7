/*
 * Declares storage of orthotropic shell service factors, with a lookup returning the single
 * factors object for an orthotropic shell material Guid.
 */
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using System;
using DataStructureDimension.Enums;

namespace Domain.UnitOfWork.Repository.Material.OrthotropicShell
{
    public interface IOrthotropicShellServiceFactorsRepository : IRepository<IOrthotropicShellServiceFactors>
    {
        IOrthotropicShellServiceFactors GetOrthotropicShellMaterial(System.Guid guidOrthotropicShellMaterial);
    }
}
