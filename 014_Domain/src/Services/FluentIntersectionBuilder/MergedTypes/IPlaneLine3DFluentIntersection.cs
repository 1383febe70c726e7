using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// A plane and a line: the point where the line passes the plane, whether it is parallel to or lies on the plane.
    /// </summary>
    public interface IPlaneLine3DFluentIntersection :
        IToleranceBuilder<IPlaneLine3DFluentIntersection>,
        IGetIntersectionPoint<Point3D>,
        IParallel,
        IIsOnPlane
    {
    }
}
