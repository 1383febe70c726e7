/*
 * Holds a bar definition as the first object of a fluent intersection and pairs it with a second
 * object chosen by overload: a line, a line segment, a plane or another bar. Each call builds a
 * new intersection object and leaves this builder unchanged, so it can be reused.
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
    public class BarIntersectionBuilder :
        IBarIntersectionBuilder
    {
        private readonly IElementDefinition<IBarLocationMark> bar;

        public BarIntersectionBuilder(IElementDefinition<IBarLocationMark> bar)
        {
            this.bar = bar;
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(Line3D @object)
        {
            // The line goes before the bar here, as with the segment and plane overloads; only the
            // bar-bar overload keeps this bar first.
            return new BarLine3DFluentIntersection(@object, bar);
        }

        public ILine3DLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
        {
            return new BarLineSegment3DFluentIntersection(@object, bar);
        }

        public IPlaneLineSegment3DFluentIntersection SetSecondObject(Plane @object)
        {
            return new BarPlaneFluentIntersection(@object, bar);
        }

        public ILineSegment3DLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarLocationMark> @object)
        {
            return new BarBarFluentIntersection(bar, @object);
        }
    }
}
