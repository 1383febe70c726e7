using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Two lines: their intersection point, whether they are parallel or the same line.
    /// </summary>
    public interface ILine3DLine3DFluentIntersection :
        IToleranceBuilder<ILine3DLine3DFluentIntersection>,
        IGetIntersectionPoint<Point3D>,
        IParallel,
        IEqual
    {
    }
}
