/*
 * Binds the shared base repository to IOrthotropicShell for the IOrthotropicShellRepository
 * interface and adds no lookups. It offers an empty constructor and one that passes an initial
 * collection to the base.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.UnitOfWork.Repository.Material.OrthotropicShell;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.OrthotropicShell
{
    public class OrthotropicShellRepository : WelveTia.Implementations.Domain.UnitOfWork.Repository<IOrthotropicShell>
        , IOrthotropicShellRepository
    {
        public OrthotropicShellRepository()
        {

        }

        public OrthotropicShellRepository(IEnumerable<IOrthotropicShell> context)
            : base(context)
        {

        }
    }
}
