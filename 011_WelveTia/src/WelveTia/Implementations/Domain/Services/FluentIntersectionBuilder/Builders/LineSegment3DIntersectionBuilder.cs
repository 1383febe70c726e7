/*
 * Holds a line segment as the first object and pairs it, by overload, with a line, another
 * segment, a plane or a bar definition. Each call returns a new intersection object, and the
 * pairings with a line or a bar come back as the line-and-segment interface.
 */
using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.Builders;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;
using WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes;
using Plane = Common.Geometry.Plane;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.Builders
{
    public class LineSegment3DIntersectionBuilder :
        ILineSegment3DIntersectionBuilder
    {
        private readonly LineSegment3D lineSegment;

        public LineSegment3DIntersectionBuilder(LineSegment3D lineSegment)
        {
            this.lineSegment = lineSegment;
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(Line3D @object)
        {
            // Passes the line first and this segment second, matching the constructor order of
            // Line3DLineSegment3DFluentIntersection rather than the order in which the caller set
            // them.
            return new Line3DLineSegment3DFluentIntersection(@object, lineSegment);
        }

        public ILineSegment3DLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
        {
            return new LineSegment3DLineSegment3DFluentIntersection(lineSegment, @object);
        }

        public IPlaneLineSegment3DFluentIntersection SetSecondObject(Plane @object)
        {
            // The plane goes first here too, as PlaneLineSegment3DFluentIntersection expects.
            return new PlaneLineSegment3DFluentIntersection(@object, lineSegment);
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarMark> @object)
        {
            return new BarLineSegment3DFluentIntersection(lineSegment, @object);
        }
    }
}
