using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Two segments (or bar axes): their intersection point, whether they are parallel or the same segment.
    /// </summary>
    public interface ILineSegment3DLineSegment3DFluentIntersection :
        IToleranceBuilder<ILineSegment3DLineSegment3DFluentIntersection>,
        IGetIntersectionPoint<Point3D>,
        IParallel,
        IEqual
    {
    }
}
