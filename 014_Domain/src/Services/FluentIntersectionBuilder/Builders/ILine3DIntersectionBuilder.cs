using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace Domain.Services.FluentIntersectionBuilder.Builders
{
    /// <summary>
    /// A line as the first object.
    /// </summary>
    public interface ILine3DIntersectionBuilder :
        ISecondObject<Line3D, ILine3DLine3DFluentIntersection>,
        ISecondObject<LineSegment3D, ILine3DLineSegment3DFluentIntersection>,
        ISecondObject<global::Common.Geometry.Plane, IPlaneLine3DFluentIntersection>,
        ISecondObject<IElementDefinition<IBarMark>, ILine3DLineSegment3DFluentIntersection>
    {
    }
}
