/*
 * Adds edge geometry to the element mark contract: the start point, the local X and Y axes, a
 * point on the plane and the edge.
 */
using Common.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;

public interface IEdgeMarkInformation : IElementMarkInformation
{
    Point3D GetStartPoint();
    Point3D GetLocalX();
    Point3D GetLocalY();
    Point3D GetPointOnPlane();
    Edge_type GetEdge();
}
