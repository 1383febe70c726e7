using Domain.Models.Dimension.Loads.SurfaceLoad;

namespace Domain.UnitOfWork.Repository.Loads
{
    /// <summary>
    /// Surface loads.
    /// </summary>
    public interface ISurfaceLoadRepository : ILoadRepository<ISurfaceLoad3D>
    {
    }
}
