/*
 * Answers geometric queries between two bars by turning each bar into a 3D line segment, built
 * once in the constructor from the element's placement to the 3D location of its mark edge's 2D
 * end point. Intersection and intersecting results pass through Tolerance, the parallel test gets
 * the tolerance as an argument, and equality compares the bar definitions rather than the
 * segments. Every query uses ToleranceValue, which the constructor sets to 10^-6 after
 * SetBuilder(this).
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
    public class BarBarFluentIntersection : Tolerance<ILineSegment3DLineSegment3DFluentIntersection>, ILineSegment3DLineSegment3DFluentIntersection
    {
        private readonly IElementDefinition<IBarLocationMark> firstBar;
        private readonly IElementDefinition<IBarLocationMark> secondBar;

        private readonly LineSegment3D firstBarLineSegment;
        private readonly LineSegment3D secondBarLineSegment;

        public BarBarFluentIntersection(
            IElementDefinition<IBarLocationMark> firstBar, 
            IElementDefinition<IBarLocationMark> secondBar)
        {
            this.firstBar = firstBar;
            this.secondBar = secondBar;
            // The segments are computed once here, so every query reuses them instead of
            // rebuilding them per call.
            firstBarLineSegment = GetBarLineSegment3D(firstBar);
            secondBarLineSegment = GetBarLineSegment3D(secondBar);

            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return firstBarLineSegment.GetIntersection(secondBarLineSegment).Tolerance(ToleranceValue);
        }

        public bool IsIntersecting()
        {
            return firstBarLineSegment.IsIntersecting(secondBarLineSegment).Tolerance(ToleranceValue);
        }

        public bool IsParallel()
        {
            return firstBarLineSegment.IsParallel(secondBarLineSegment, ToleranceValue);
        }

        public bool IsEqual()
        {
            return firstBar.Equals(secondBar);
        }

        /// <summary>
        /// Point1 is the element placement; Point2 maps the edge's 2D end point into 3D through the
        /// element.
        /// </summary>
        private static LineSegment3D GetBarLineSegment3D(IElementDefinition<IBarLocationMark> bar)
        {
            return LineSegment3D.NewLineSegment()
                .Point1(bar.Element.Placement)
                .Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
        }
    }
}
