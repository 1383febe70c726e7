using Domain.Models.Dimension.PointConnections;

namespace Domain.UnitOfWork.Repository.PointConnections
{
    /// <summary>
    /// Point connection types, with the base lookups only.
    /// </summary>
    public interface IPointConnectionTypeRepository : IRepository<IPointConnectionType>
    {
    }
}
