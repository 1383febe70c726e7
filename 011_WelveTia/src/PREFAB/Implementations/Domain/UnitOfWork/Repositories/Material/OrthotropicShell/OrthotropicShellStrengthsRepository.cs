/*
 * Holds orthotropic shell strength records in the shared base repository and adds one lookup,
 * which finds the record that belongs to a given orthotropic shell material id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.UnitOfWork.Repository.Material.OrthotropicShell;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.OrthotropicShell
{
    public class OrthotropicShellStrengthsRepository : WelveTia.Implementations.Domain.UnitOfWork.Repository<IOrthotropicShellStrength>
        , IOrthotropicShellStrengthsRepository
    {
        public OrthotropicShellStrengthsRepository()
        {
              
        }

        public OrthotropicShellStrengthsRepository(IEnumerable<IOrthotropicShellStrength> context)
            : base(context)
        {
            
        }

        public IOrthotropicShellStrength GetOrthotropicShellMaterial(Guid guidOrthotropicShellMaterial)
        {
            // Takes the first entry whose GuidOrthotropicShellMaterial matches, so a duplicate id
            // hides the later entries. With no match the result is null, since the element type is
            // an interface.
            return Context.Values.FirstOrDefault(x => x.GuidOrthotropicShellMaterial == guidOrthotropicShellMaterial);
        }
    }
}
