using Common.Geometry;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;

namespace Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    /// <summary>
    /// A slab and a line: the point where the line passes the slab.
    /// </summary>
    public interface ISlabLine3DFluentIntersection :
        IToleranceBuilder<ISlabLine3DFluentIntersection>,
        IGetIntersectionPoint<Point3D>
    {
    }
}
