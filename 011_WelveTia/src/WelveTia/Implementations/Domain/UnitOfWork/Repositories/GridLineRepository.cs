/*
 * Looks up grid lines held by the base repository: it matches vertical planes to grid lines, lists
 * the lines in a fixed naming order, and finds the lines nearest a point. The plane lookups reject
 * any plane that is not vertical before comparing it with each line's own plane. The nearest-line
 * search projects the point to 2D and sorts by distance. It then pairs the nearest line with the
 * nearest line that is not parallel to it.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Axis;
using Domain.UnitOfWork.Repository;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    /// <summary>
    /// Repository for GridLines
    /// </summary>
    public class GridLineRepository : Repository<IGridLine>, IGridLineRepository
    {
        public GridLineRepository(IEnumerable<IGridLine> context) : base(context)
        {
        }

        public IGridLine? GetGridLineFromPlane(Plane plane)
        {
            // A non-vertical plane gives null without scanning the grid lines.
            if (!plane.IsVerticalPlane())
            {
                return null;
            }
            return GetAll().FirstOrDefault(x => x.GetPlane().Equals(plane, 9));
        }

        public IEnumerable<IGridLine?> GetGridLinesFromPlaneSelection(IEnumerable<Plane> planes)
        {
            // Results follow the order of the input planes, and unmatched or non-vertical planes
            // are dropped, so the list can be shorter than the input. A grid line matched by two
            // planes appears twice.
            return planes.Where(x => x.IsVerticalPlane()).Select(planeToCheck => FirstOrDefault(x => x.GetPlane().Equals(planeToCheck))).Where(gridLineGuid => gridLineGuid != null).ToList();
        }

        public IEnumerable<IGridLine> GetAllGridLinesOrderedByName()
        {
            // Four groups are concatenated: unprefixed numeric ids, then unprefixed letter ids,
            // then prefixed numeric ids, then prefixed letter ids. The prefixed groups are sorted
            // by prefix and then id, so every unprefixed line comes before any prefixed one.
            var gridLines = GetAll().Where(x => string.IsNullOrEmpty(x.Prefix) && !x.IdIsLetter).OrderBy(x => x.Id).ToList();
                
            gridLines.AddRange(GetAll().Where(x => string.IsNullOrEmpty(x.Prefix) && x.IdIsLetter).OrderBy(x => x.Id).ToList());
                
            gridLines.AddRange(GetAll().Where(x => !string.IsNullOrEmpty(x.Prefix) && !x.IdIsLetter).OrderBy(x => x.Prefix).ThenBy(x => x.Id).ToList());
                
            gridLines.AddRange(GetAll().Where(x => !string.IsNullOrEmpty(x.Prefix) && x.IdIsLetter).OrderBy(x => x.Prefix).ThenBy(x => x.Id).ToList());
                
            return gridLines;
        }

        public IEnumerable<IGridLine> GetClosestGridLineInterSection(Point3D point)
        {
            // With no grid lines, the result is empty instead of failing on First below.
            if (!Any())
            {
                return new List<IGridLine>();
            }

            var point2D = new Point2D(point);
            // Distances are measured in plan, using the 2D projection of the point.
            var sortedGridLines = GetAll().OrderBy(x => x.DistanceToPoint(point2D)).ToList();
            var first = sortedGridLines.First();
            // Skip(1) leaves out the nearest line itself, and this list keeps the distance order.
            // Its first entry is therefore the closest line that crosses the nearest one.
            var crossingGridLines = sortedGridLines.Skip(1).Where(x => !x.GetDirection().IsParallel(first.GetDirection(), 2)).ToList();
            // When every other line is parallel to the nearest, only one line is returned, so
            // callers get one or two lines.
            if (!crossingGridLines.Any())
            {
                return new List<IGridLine>
                    {
                        first
                    };
            }
            return new List<IGridLine>{
                first,
                crossingGridLines.First(),
            };
        }
    }
}
