using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// Two planes: their line of intersection, whether they are parallel or the same plane.
    /// </summary>
    public interface IPlanePlaneFluentIntersection :
        IToleranceBuilder<IPlanePlaneFluentIntersection>,
        IGetLineIntersection<Line3D>,
        IParallel,
        IEqual
    {
    }
}
