/*
 * Answers queries between a plane and a bar. GetIntersection, IsParallel and IsIntersecting each
 * rebuild the bar as a 3D line segment, from the placement to the mapped edge end point, and pass
 * it to a plane method with ToleranceValue, which the constructor sets to 10^-6. IsOnPlane skips
 * the segment and asks the bar definition directly.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class BarPlaneFluentIntersection : Tolerance<IPlaneLineSegment3DFluentIntersection>,
        IPlaneLineSegment3DFluentIntersection
    {
        private readonly Plane plane;
        private readonly IElementDefinition<IBarLocationMark> bar;


        public BarPlaneFluentIntersection(
            Plane plane,
            IElementDefinition<IBarLocationMark> bar
        )
        {
            this.plane = plane;
            this.bar = bar;
            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return plane.GetIntersectionPoint(GetBarLineSegment3D(), ToleranceValue);
        }

        public bool IsParallel()
        {
            // Parallelism here is answered by the plane's IsDirectionPerpendicularToPlane test on
            // the bar segment.
            return plane.IsDirectionPerpendicularToPlane(GetBarLineSegment3D(), ToleranceValue);
        }

        public bool IsIntersecting()
        {
            return plane.IsIntersectingPlane(GetBarLineSegment3D(), ToleranceValue);
        }

        public bool IsOnPlane()
        {
            return bar.IsOnPlane(plane, ToleranceValue);
        }


        private LineSegment3D GetBarLineSegment3D()
        {
            return LineSegment3D.NewLineSegment()
                .Point1(bar.Element.Placement)
                .Point2(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
        }
    }
}
