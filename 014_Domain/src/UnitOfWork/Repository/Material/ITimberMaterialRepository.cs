using Domain.Models.Dimension.Material.Types;

namespace Domain.UnitOfWork.Repository.Material
{
    /// <summary>
    /// Timber material properties, with the base lookups only.
    /// </summary>
    public interface ITimberMaterialRepository : IRepository<ITimber>
    {
    }
}
