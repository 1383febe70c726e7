using Domain.Models.Dimension.LoadCase;

namespace Domain.UnitOfWork.Repository
{
    /// <summary>
    /// Load cases, with the base lookups only.
    /// </summary>
    public interface ILoadCaseRepository : IRepository<ILoadCase>
    {
    }
}
