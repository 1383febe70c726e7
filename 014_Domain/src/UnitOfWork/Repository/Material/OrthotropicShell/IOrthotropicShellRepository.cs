using Domain.Models.Dimension.Material.Types.OrthotropicShell;

namespace Domain.UnitOfWork.Repository.Material.OrthotropicShell
{
    /// <summary>
    /// Orthotropic shell materials; their stiffnesses, strengths and factors are kept in their own repositories.
    /// </summary>
    public interface IOrthotropicShellRepository : IRepository<IOrthotropicShell>
    {
    }
}
