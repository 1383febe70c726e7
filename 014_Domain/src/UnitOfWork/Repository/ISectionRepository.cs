using Domain.Models.Dimension.Section;

namespace Domain.UnitOfWork.Repository
{
    /// <summary>
    /// Sections, with the base lookups only.
    /// </summary>
    public interface ISectionRepository : IRepository<ISection>
    {
    }
}
