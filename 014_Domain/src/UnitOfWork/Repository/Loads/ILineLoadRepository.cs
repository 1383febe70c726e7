using Domain.Models.Dimension.Loads.LineLoad;

namespace Domain.UnitOfWork.Repository.Loads
{
    /// <summary>
    /// Line loads; also used for the loads carried by covers.
    /// </summary>
    public interface ILineLoadRepository : ILoadRepository<ILineLoad3D>
    {
    }
}
