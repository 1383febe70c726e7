/*
 * Stores point supports and selects them by position: either those lying on a plane or those at
 * one given point.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.Supports;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Supports
{
    public class PointSupportRepository : Repository<IPointSupport>, IPointSupportRepository
    {
        public PointSupportRepository(IEnumerable<IPointSupport> context) : base(context)
        {
        }

        public IEnumerable<IPointSupport> GetAllOnPlane(Plane plane)
        {
            // Each support's Position is tested with Plane.IsPointOnPlane, with 5 passed as given.
            // The filter runs lazily on enumeration.
            return GetAll().Where(x => plane.IsPointOnPlane(x.Position, 5));
        }

        public IEnumerable<IPointSupport> GetAtLocation(Point3D point)
        {
            // Matching uses Point3D.Equals, so any tolerance comes only from that method.
            return GetAll().Where(x => x.Position.Equals(point));
        }
    }
}
