using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// A line and a segment (or a bar's axis): their intersection point and whether they are parallel.
    /// </summary>
    public interface ILine3DLineSegment3DFluentIntersection :
        IToleranceBuilder<ILine3DLineSegment3DFluentIntersection>,
        IGetIntersectionPoint<Point3D>,
        IParallel
    {
    }
}
