using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// A plane and a segment (or a bar's axis): the point where it passes the plane, whether it is parallel to or lies on the plane.
    /// </summary>
    public interface IPlaneLineSegment3DFluentIntersection :
        IToleranceBuilder<IPlaneLineSegment3DFluentIntersection>,
        IGetIntersectionPoint<Point3D>,
        IParallel,
        IIsOnPlane
    {
    }
}
