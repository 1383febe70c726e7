using Domain.Models.Dimension.Mark.Panels;

namespace Domain.UnitOfWork.Repository.ElementTypes
{
    /// <summary>
    /// Panel marks, with the base lookups only.
    /// </summary>
    public interface IPanelRepository : IRepository<IPanelMark>
    {
    }
}
