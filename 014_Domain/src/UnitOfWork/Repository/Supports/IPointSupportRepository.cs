/*
 * Declares point support storage with plane listing and a lookup of the point supports at a given
 * Point3D, returned as a sequence.
 */
using System.Collections.Generic;
using Domain.Services.Plane;
using Domain.Models.Dimension.Support;
using Common.Geometry;

namespace Domain.UnitOfWork.Repository.Supports
{
    public interface IPointSupportRepository : IRepository<IPointSupport>, IListOnPlane<IPointSupport>
    {
        IEnumerable<IPointSupport> GetAtLocation(Point3D point);
    }
}
