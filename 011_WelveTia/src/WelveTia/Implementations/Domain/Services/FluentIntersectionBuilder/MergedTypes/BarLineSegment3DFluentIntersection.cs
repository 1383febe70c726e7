/*
 * Answers intersection queries between a given 3D line segment and a bar. GetIntersection and
 * IsIntersecting hand the segment to the bar definition's own methods with ToleranceValue, which
 * the constructor sets to 10^-6 after SetBuilder(this). Only IsParallel needs the bar as geometry.
 */
using System;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Implementations.Builders;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class BarLineSegment3DFluentIntersection : Tolerance<ILine3DLineSegment3DFluentIntersection>, ILine3DLineSegment3DFluentIntersection
    {
        private readonly LineSegment3D lineSegment;
        private readonly IElementDefinition<IBarLocationMark> bar;

        public BarLineSegment3DFluentIntersection(
            LineSegment3D lineSegment, 
            IElementDefinition<IBarLocationMark> bar)
        {
            this.lineSegment = lineSegment;
            this.bar = bar;

            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return bar.GetIntersectingPoint(lineSegment, ToleranceValue);
        }

        public bool IsIntersecting()
        {
            return bar.IsIntersectingElement(lineSegment, ToleranceValue);
        }

        public bool IsParallel()
        {
            // Built on each call from the element placement to the 3D location of the mark edge's
            // 2D end point; nothing is cached between calls.
            var barLineSegment = LineSegment3D.NewLineSegment()
                .Point1(bar.Element.Placement)
                .Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));

            return lineSegment.IsParallel(barLineSegment, ToleranceValue);

        }
    }
}
