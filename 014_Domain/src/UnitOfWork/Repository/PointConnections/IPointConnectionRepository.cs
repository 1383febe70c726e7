using Domain.Models.Dimension.PointConnections;

namespace Domain.UnitOfWork.Repository.PointConnections
{
    /// <summary>
    /// Point connections, with the base lookups only.
    /// </summary>
    public interface IPointConnectionRepository : IRepository<IPointConnection>
    {
    }
}
