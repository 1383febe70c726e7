using Common.Interfaces.Math;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    /// <summary>
    /// A ray from a point in a set direction, tested against edges: IsIntersecting tells whether
    /// it properly crosses any of them.
    /// </summary>
    public interface IEdgeLineRayOperations : IToleranceBuilder<IEdgeLineRayOperations>
    {
        bool IsIntersecting();
    }
}
