using Domain.Models.Dimension.Mark.Fictitious;

namespace Domain.UnitOfWork.Repository.ElementTypes
{
    /// <summary>
    /// Fictitious bar marks, with the base lookups only.
    /// </summary>
    public interface IFictitiousBarRepository : IRepository<IFictitiousBarMark>
    {
    }
}
