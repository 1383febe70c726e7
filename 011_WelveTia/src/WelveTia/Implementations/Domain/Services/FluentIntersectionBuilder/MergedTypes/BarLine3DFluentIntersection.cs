/*
 * Answers intersection queries between an infinite 3D line and a bar. GetIntersection and
 * IsIntersecting delegate to the bar definition's own methods with ToleranceValue, which the
 * constructor sets to 10^-6 after SetBuilder(this).
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class BarLine3DFluentIntersection : Tolerance<ILine3DLineSegment3DFluentIntersection>, ILine3DLineSegment3DFluentIntersection
    {
        private readonly Line3D line;
        private readonly IElementDefinition<IBarLocationMark> bar;

        public BarLine3DFluentIntersection(
            Line3D line, 
            IElementDefinition<IBarLocationMark> bar)
        {
            this.line = line;
            this.bar = bar;

            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return bar.GetIntersectingPoint(line, ToleranceValue);
        }

        public bool IsIntersecting()
        {
            return bar.IsIntersectingElement(line, ToleranceValue);
        }

        public bool IsParallel()
        {
            // IsParallel rebuilds the bar's segment on every call, from the element placement to
            // the 3D location of the mark edge's 2D end point, and tests it against the line.
            var lineSegment = LineSegment3D.NewLineSegment()
                .Point1(bar.Element.Placement)
                .Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));

            return line.IsParallel(lineSegment, ToleranceValue);

        }
    }
}
