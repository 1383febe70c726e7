using Domain.Models.Dimension.Mark.Fictitious;

namespace Domain.UnitOfWork.Repository.ElementTypes
{
    /// <summary>
    /// Fictitious shell marks, with the base lookups only.
    /// </summary>
    public interface IFictitiousShellRepository : IRepository<IFictitiousShellMark>
    {
    }
}
