/*
 * Produces 3D surface loads from the planes passed in as uniquePlanes.
 */
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Loads.SurfaceLoad;

namespace Domain.Converter.StruXML.Loads
{
    public interface ISurfaceLoadConverterService
    {
        IEnumerable<ISurfaceLoad3D> Convert(IEnumerable<Plane> uniquePlanes);
    }
}
