using Domain.Models.Dimension.Mark.Slabs;

namespace Domain.UnitOfWork.Repository.ElementTypes
{
    /// <summary>
    /// Slab marks, with the base lookups only.
    /// </summary>
    public interface ISlabRepository : IRepository<ISlabMark>
    {
    }
}
