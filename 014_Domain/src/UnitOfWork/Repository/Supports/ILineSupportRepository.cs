using Domain.Models.Dimension.Support;
using Domain.Services.Plane;

namespace Domain.UnitOfWork.Repository.Supports
{
    /// <summary>
    /// Line supports, listable by plane.
    /// </summary>
    public interface ILineSupportRepository : IRepository<ILineSupport>, IListOnPlane<ILineSupport>
    {
    }
}
