/*
 * Bridges domain IGeometry and GeometryMerge: geometries go in as an IClipping with a tolerance,
 * and a ClippedGeometry comes back as IGeometry.
 */
using Domain.Models.Dimension.GeometryParts;
using GeometryMerge;
using GeometryMerge.Clipping;
using System.Collections.Generic;

namespace Domain.Services.Geometry
{
    public interface IGeometryClipping
    {
        IClipping ToClipping(IEnumerable<IGeometry> other, double tolerance);
        IGeometry ToGeometry(ClippedGeometry clippedGeometry);
    }
}
