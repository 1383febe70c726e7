using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace Domain.Services.FluentIntersectionBuilder.Builders
{
    /// <summary>
    /// A bar as the first object.
    /// </summary>
    public interface IBarIntersectionBuilder :
        ISecondObject<Line3D, ILine3DLineSegment3DFluentIntersection>,
        ISecondObject<LineSegment3D, ILine3DLineSegment3DFluentIntersection>,
        ISecondObject<global::Common.Geometry.Plane, IPlaneLineSegment3DFluentIntersection>,
        ISecondObject<IElementDefinition<IBarLocationMark>, ILineSegment3DLineSegment3DFluentIntersection>
    {
    }
}
