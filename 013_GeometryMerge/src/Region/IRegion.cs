/*
 * Stage interfaces of the fluent chain; each one returns the shape builder for its region.
 */
using GeometryMerge.Geometry;
using GeometryMerge.Clipping;

namespace GeometryMerge.Region
{
    public interface IPrimaryRegion
    {
        IShapeBuilder<ISecondaryRegion>? PrimaryRegion();
    }

    public interface ISecondaryRegion
    {
        IShapeBuilder<IClipping> SecondRegion();
    }
}
