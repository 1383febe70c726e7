using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;

namespace Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber
{
    /// <summary>
    /// Cross laminated timber materials; their layers and factors are kept in their own repositories.
    /// </summary>
    public interface ICrossLaminatedTimberRepository : IRepository<ICrossLaminatedTimber>
    {
    }
}
