/*
 * Stores line supports and selects the ones on a given plane, handing the on-plane test to the
 * GetOnPlane extension from the 3D geometry helpers.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.Supports;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Supports
{
    public class LineSupportRepository : Repository<ILineSupport>, ILineSupportRepository
    {
        public LineSupportRepository(IEnumerable<ILineSupport> context) : base(context)
        {
        }

        public IEnumerable<ILineSupport> GetAllOnPlane(Plane plane)
        {
            return GetAll().GetOnPlane(plane);
        }
    }
}
