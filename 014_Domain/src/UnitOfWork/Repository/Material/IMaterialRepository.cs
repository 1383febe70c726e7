using Domain.Models.Dimension.Material;

namespace Domain.UnitOfWork.Repository.Material
{
    /// <summary>
    /// Materials of any type, with the base lookups only.
    /// </summary>
    public interface IMaterialRepository : IRepository<IMaterial>
    {
    }
}
