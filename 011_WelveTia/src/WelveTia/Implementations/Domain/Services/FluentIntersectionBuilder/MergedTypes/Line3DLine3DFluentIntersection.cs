/*
 * Answers queries between two infinite 3D lines, delegating each one to Line3D with
 * ToleranceValue, which the constructor sets to 10^-6 after SetBuilder(this).
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class Line3DLine3DFluentIntersection : Tolerance<ILine3DLine3DFluentIntersection>, ILine3DLine3DFluentIntersection
    {
        private readonly Line3D firstLine;
        private readonly Line3D secondLine;

        public Line3DLine3DFluentIntersection(
            Line3D firstLine, 
            Line3D secondLine)
        {
            this.firstLine = firstLine;
            this.secondLine = secondLine;

            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return firstLine.GetIntersection(secondLine, ToleranceValue);
        }

        public bool IsIntersecting()
        {
            // A null intersection point means the lines do not intersect within tolerance, so this
            // runs the same computation as GetIntersection.
            return firstLine.GetIntersection(secondLine, ToleranceValue) != null;
        }

        public bool IsParallel()
        {
            return firstLine.IsParallel(secondLine, ToleranceValue);
        }

        public bool IsEqual()
        {
            return firstLine.Equals(secondLine).Tolerance(ToleranceValue);
        }
    }
}
