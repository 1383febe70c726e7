/*
 * Final stage of the builder chain: add another secondary region, or run intersection, cascaded
 * union or subtraction against the primary region.
 */
using System.Collections.Generic;
using GeometryMerge.Geometry;

namespace GeometryMerge.Clipping
{
    public interface IClipping
    {
        IShapeBuilder<IClipping> AddAnotherRegion();
        List<ClippedGeometry> Intersection();
        ClippedGeometry UnionCascaded();
        List<ClippedGeometry> Subtract();
    }
}
