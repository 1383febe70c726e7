/*
 * Surface-load step that takes a list of intensity points and a separate list of values.
 */
using System.Collections.Generic;
using Fluent.StruXML.Geometry;

namespace Fluent.StruXML.Loads.SurfaceLoad
{
    public interface ISurfaceLoadIntensityBuilder<out TBuilder>
    {
        TBuilder SetIntensities(List<Point3D> points, List<double> values);
    }
}
