using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace Domain.Services.FluentIntersectionBuilder.Builders
{
    /// <summary>
    /// A plane as the first object.
    /// </summary>
    public interface IPlaneIntersectionBuilder :
        ISecondObject<LineSegment3D, IPlaneLineSegment3DFluentIntersection>,
        ISecondObject<Line3D, IPlaneLine3DFluentIntersection>,
        ISecondObject<global::Common.Geometry.Plane, IPlanePlaneFluentIntersection>,
        ISecondObject<IElementDefinition<IBarMark>, IPlaneLineSegment3DFluentIntersection>
    {
    }
}
