/*
 * Holds a line as the first object and pairs it, by overload, with another line, a line segment, a
 * plane or a bar definition, returning a new intersection object each time. The line-segment and
 * bar pairings return the same line-and-segment interface, so callers treat a bar like a segment.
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
    public class Line3DIntersectionBuilder :
        ILine3DIntersectionBuilder
    {
        private readonly Line3D line3D;

        public Line3DIntersectionBuilder(Line3D line3D)
        {
            this.line3D = line3D;
        }

        public ILine3DLine3DFluentIntersection SetSecondObject(Line3D @object)
        {
            return new Line3DLine3DFluentIntersection(line3D, @object);
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
        {
            return new Line3DLineSegment3DFluentIntersection(line3D, @object);
        }

        public IPlaneLine3DFluentIntersection SetSecondObject(Plane @object)
        {
            // The plane is passed first, the order PlaneLine3DFluentIntersection takes, even
            // though the line was set first here.
            return new PlaneLine3DFluentIntersection(@object, line3D);
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarMark> @object)
        {
            return new BarLine3DFluentIntersection(line3D, @object);
        }
    }
}
