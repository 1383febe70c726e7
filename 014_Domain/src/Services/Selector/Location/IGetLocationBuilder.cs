/*
 * Reads location data for the selection: plane, storey, a storey's 2D line, orientation
 * quaternion, grid line, and 2D or 3D bounding boxes. Two of the 2D box variants leave out
 * anchorage, or cover and anchorage.
 */
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Storey;

namespace Domain.Services.Selector.Location
{
    public interface IGetLocationBuilder : IFluentInterface
    {
        global::Common.Geometry.Plane Plane();
        IStorey Storey();
        Line2D GetLineForStorey(IStorey storey);
        Quaternion Quaternion();
        IGridLine IsOnGridLine();
        BoundingBox2D BoundingBox2D();
        BoundingBox3D BoundingBox3D();
        BoundingBox2D BoundingBox2DExcludingAnchorage();
        BoundingBox2D BoundingBox2DExcludingCoverAndAnchorage();
    }
}
