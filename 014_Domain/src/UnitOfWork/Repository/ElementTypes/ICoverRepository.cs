using Domain.Models.Dimension.Mark.Covers;

namespace Domain.UnitOfWork.Repository.ElementTypes
{
    /// <summary>
    /// Cover marks, with the base lookups only.
    /// </summary>
    public interface ICoverRepository : IRepository<ICoverMark>
    {
    }
}
