using Common.Geometry;

namespace Domain.Services.FluentIntersectionBuilder.Builders
{
    /// <summary>
    /// Start of an intersection: the first object chooses the builder that names the allowed second objects.
    /// </summary>
    public interface IFluentIntersection :
        IFirstObject<Line3D, ILine3DIntersectionBuilder>,
        IFirstObject<LineSegment3D, ILineSegment3DIntersectionBuilder>,
        IFirstObject<global::Common.Geometry.Plane, IPlaneIntersectionBuilder>
    {
    }
}
