using Domain.Models.Dimension.Material.Types;

namespace Domain.UnitOfWork.Repository.Material
{
    /// <summary>
    /// Steel material properties, with the base lookups only.
    /// </summary>
    public interface ISteelMaterialRepository : IRepository<ISteel>
    {
    }
}
