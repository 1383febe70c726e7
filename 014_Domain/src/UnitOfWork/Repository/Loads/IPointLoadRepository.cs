using Domain.Models.Dimension.Loads.PointLoad;

namespace Domain.UnitOfWork.Repository.Loads
{
    /// <summary>
    /// Point loads; also used for the loads carried by covers.
    /// </summary>
    public interface IPointLoadRepository : ILoadRepository<IPointLoad>
    {
    }
}
