/*
 * Computes one axis-aligned box that encloses every element's 3D box and every grid line, taking
 * elements from the joined-mark service and grid lines from the unit of work's repository. The
 * result is built from per-axis minimum and maximum values over all collected boxes. If there are
 * no elements and no grid lines, Min throws InvalidOperationException.
 */
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Mark;
using Domain.UnitOfWork;
using Domain.Services.Element;

namespace Domain.Services.Building
{
    public class BuildingServiceService : IBuildingService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public BuildingServiceService(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public BoundingBox3D GetBoundingBox()
        {
            var boundingBoxes = elementJoinedMarkService.GetAllElements().Select(x => x.GetBoundingBox3D()).ToList();
            // Grid lines are 2D, so each one becomes a flat box from its start point to its end
            // point at z = 0, which means grid lines pull the Z extents toward 0.
            var gridLineBoxes = unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName().Select(x => new BoundingBox3D(new Point3D(x.StartPoint.X, x.StartPoint.Y, 0), new Point3D(x.EndPoint.X, x.EndPoint.Y, 0)));
            boundingBoxes.AddRange(gridLineBoxes);
            // Example: an element box (0,0,0)-(5,2,3) and a grid box (-1,4,0)-(8,4,0) give the
            // minimum point (-1,0,0) and the maximum point (8,4,3).
            var minX = boundingBoxes.Select(x => x.MinimumPoint.X).Min();
            var minY = boundingBoxes.Select(x => x.MinimumPoint.Y).Min();
            var minZ = boundingBoxes.Select(x => x.MinimumPoint.Z).Min();
            var maxX = boundingBoxes.Select(x => x.MaximumPoint.X).Max();
            var maxY = boundingBoxes.Select(x => x.MaximumPoint.Y).Max();
            var maxZ = boundingBoxes.Select(x => x.MaximumPoint.Z).Max();

            var min = new Point3D(minX, minY, minZ);
            var max = new Point3D(maxX, maxY, maxZ);
            return new BoundingBox3D(min, max);
        }
    }
}
