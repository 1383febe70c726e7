/*
 * Answers queries between two 3D line segments. GetIntersection and IsParallel use ToleranceValue,
 * which the constructor sets to 10^-6 after SetBuilder(this). IsIntersecting and IsEqual finish
 * with ToleranceDefault() and never read ToleranceValue.
 */
using System;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Implementations.Builders;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class LineSegment3DLineSegment3DFluentIntersection : Tolerance<ILineSegment3DLineSegment3DFluentIntersection>, ILineSegment3DLineSegment3DFluentIntersection
    {
        private readonly LineSegment3D firstLineSegment;
        private readonly LineSegment3D secondLineSegment;

        public LineSegment3DLineSegment3DFluentIntersection(
            LineSegment3D firstLineSegment, 
            LineSegment3D secondLineSegment)
        {
            this.firstLineSegment = firstLineSegment;
            this.secondLineSegment = secondLineSegment;

            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return firstLineSegment.GetIntersection(secondLineSegment).Tolerance(ToleranceValue);
        }

        public bool IsIntersecting()
        {
            // Unlike GetIntersection, the raw result is resolved with ToleranceDefault() rather
            // than Tolerance(ToleranceValue).
            return firstLineSegment.IsIntersecting(secondLineSegment).ToleranceDefault();
        }

        public bool IsParallel()
        {
            return firstLineSegment.IsParallel(secondLineSegment, ToleranceValue);
        }

        public bool IsEqual()
        {
            // Equality is geometric, through EqualLineSegments, whereas the bar pair compares the
            // definitions themselves.
            return firstLineSegment.EqualLineSegments(secondLineSegment).ToleranceDefault();
        }
    }
}
