using Domain.Models.Dimension.EdgeConnection;

namespace Domain.UnitOfWork.Repository
{
    /// <summary>
    /// Edge connections, with the base lookups only.
    /// </summary>
    public interface IEdgeConnectionRepository : IRepository<IEdgeConnection>
    {
    }
}
