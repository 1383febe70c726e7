/*
 * Answers geometric questions about the current location, which is held by the injected
 * BuildingSelector. Most getters read the selector's LocationObject: its plane, quaternion, storey
 * Guid and bounding boxes. The plane and the boxes are returned through DeepCopy rather than as
 * the stored references. GetLineForStorey combines the storey plane, Plane() and Quaternion() to
 * give a 2D line. The remaining methods query the selector's repositories, shells and bars.
 */
namespace WelveTia.Services.Location;

using System;
using System.Linq;
using JetBrains.Annotations;
using global::Common.Geometry;
using global::Common.Geometry.Builder.Line;
using global::Common.InversionOfControl.FluentAPI;
using global::Domain.Models.Dimension.Axis;
using global::Domain.Models.Dimension.Mark;
using global::Domain.Models.Dimension.Mark.Bars;
using global::Domain.Models.Dimension.Mark.Covers;
using global::Domain.Models.Dimension.Storey;
using global::Domain.Services.Element;
using global::Domain.Services.Selector.Location;
using WelveTia.Services.Shell;

public class GetLocationBuilder : IGetLocationBuilder
{
    private readonly BuildingSelector buildingSelector;

    public GetLocationBuilder(BuildingSelector buildingSelector)
    {
        this.buildingSelector = buildingSelector;
    }
    
    public Plane Plane()
    {
        return buildingSelector.LocationObject.Plane.DeepCopy();
    }

    public IStorey Storey()
    {
        // Guid.Empty means no storey is set, so null is returned without calling the repository.
        return this.buildingSelector.LocationObject.StoreyGuid != Guid.Empty
            ? this.buildingSelector.UnitOfWork.StoreyRepository.Get(this.buildingSelector.LocationObject.StoreyGuid)
            : null;
    }

    public Line2D GetLineForStorey(IStorey storey)
    {
        // The storey plane and the location plane meet in a 3D line, given as a point and a
        // direction.
        var lineIntersectingPlanes = storey
            .GetStoreyPlane()
            .GetLineIntersectingPlanes(
                Plane());

        var quaternion = Quaternion();

        // The quaternion carries the 3D point and direction into the location's 2D frame.
        var start = lineIntersectingPlanes.Point.TransformToPoint2D(quaternion);
        // The direction is normalised so that the 2D line's direction has length 1.
        var direction = lineIntersectingPlanes.Direction.TransformToPoint2D(quaternion).ConvertToUnitVector();
        return (Line2D)Line2D.NewLine()
            .StartPoint(start)
            .Direction(direction);
    }

    public Quaternion Quaternion()
    {
        return buildingSelector.LocationObject.Quaternion;
    }

    [CanBeNull]
    public IGridLine IsOnGridLine()
    {
        // No plane, or a plane that is not vertical, means no grid line can lie on it, so null is
        // returned.
        if (this.buildingSelector.LocationObject.Plane is null)
        {
            return null;
        }
        
        if (!this.buildingSelector.LocationObject.Plane.IsVerticalPlane())
        {
            return null;
        }

        // Returns the first grid line, in repository order, whose line IsOnPlane accepts with
        // argument 12, or null if none is accepted.
        return this.buildingSelector.UnitOfWork.GridLineRepository.GetAll().FirstOrDefault(gridLine =>
            this.buildingSelector.LocationObject.Plane.IsOnPlane(gridLine.GetLine(), 12));
    }

    public BoundingBox2D BoundingBox2D()
    {
        return buildingSelector.LocationObject.BoundingBox2D.DeepCopy();
    }

    public BoundingBox3D BoundingBox3D()
    {
        return buildingSelector.LocationObject.BoundingBox3D.DeepCopy();
    }

    public BoundingBox2D BoundingBox2DExcludingAnchorage()
    {
        return buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D.DeepCopy();
    }

    public BoundingBox2D BoundingBox2DExcludingCoverAndAnchorage()
    {
        // The quaternion comes through buildingSelector.Location.Get rather than from
        // LocationObject directly.
        var quaternion = buildingSelector.Location.Get.Quaternion();
        // Every shell except those of type Cover gives its bounding box in the quaternion's frame.
        var boundingBoxes = buildingSelector.Shells().SelectAll()
            .Where(x => x.Mark.Type != Domain.DataTransferObject.Enums.ElementType.Cover)
            .Select(element => element.GetBoundingBox2D(quaternion)).ToList();

        // Bars are added only when a quaternion exists, and anchorages are left out of them.
        if (quaternion is not null)
        {
            boundingBoxes.AddRange(buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages()
                .Select(element => element.GetBoundingBox2D(quaternion)));
        }

        // A single 2D box is built from all the collected boxes.
        return new BoundingBox2D(boundingBoxes);
    }
}
