/*
 * Declares grid line lookups: by one plane or a selection of planes, in name order, and by
 * closeness to a Point3D. The closeness lookup returns a sequence rather than a single grid line.
 */
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Axis;

namespace Domain.UnitOfWork.Repository
{
    public interface IGridLineRepository : IRepository<IGridLine>
    {
        IGridLine GetGridLineFromPlane(Plane plane);
        IEnumerable<IGridLine> GetGridLinesFromPlaneSelection(IEnumerable<Plane> planes);

        IEnumerable<IGridLine> GetAllGridLinesOrderedByName();

        IEnumerable<IGridLine> GetClosestGridLineInterSection(Point3D point);
    }
}
