/*
 * Adds surface data to the element mark contract: all contours plus the outer one, a point on the
 * plane, the span direction and an orientation quaternion.
 */
using Common.Geometry;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;

public interface ICoverMarkInformation: IElementMarkInformation
{
    List<Contour_type> GetGeometry();
    Contour_type GetOuterGeometry();
    Point3D GetPointOnPlane();
    Point3D GetSpanDirection();
    Quaternion GetQuaternion();
}
