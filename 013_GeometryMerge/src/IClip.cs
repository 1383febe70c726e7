/*
 * Entry point: setting the tolerance starts a fresh primary-region builder.
 */
using GeometryMerge.Geometry;
using GeometryMerge.Region;

namespace GeometryMerge
{
    public interface IClip
    {
        IShapeBuilder<ISecondaryRegion> Tolerance(double tolerance);
    }
}
