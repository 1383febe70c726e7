/*
 * Adds inside tests to the base ray operations. Through IToleranceBuilder over itself, a tolerance
 * can be set that returns this same interface.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Interfaces.Math;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    public interface IContourEdgeLineRayOperations : IGeometryLineRayOperations, IToleranceBuilder<IContourEdgeLineRayOperations>
    {
        bool IsInside();
        bool OnlyInsideWhenNotOnEdge();
        bool OnlyInsideWhenNotOnEdgeConnection();
    }
}
