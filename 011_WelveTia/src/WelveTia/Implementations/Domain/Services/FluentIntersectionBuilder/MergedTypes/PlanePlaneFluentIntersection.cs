/*
 * Compares two planes by calling methods on the first plane with the second plane and the current
 * tolerance, which starts at 1e-6 and is read on each call. It reports whether the planes are
 * parallel, whether they are equal within tolerance, and the line where they meet.
 */
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Geometry.Propositions;
using Common.Interfaces.Math;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;
using System;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class PlanePlaneFluentIntersection :
        Tolerance<IPlanePlaneFluentIntersection>,
        IPlanePlaneFluentIntersection
    {
        private readonly Plane firstPlane;
        private readonly Plane secondPlane;

        public PlanePlaneFluentIntersection(
            Plane firstPlane,
            Plane secondPlane)
        {
            this.firstPlane = firstPlane;
            this.secondPlane = secondPlane;
            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Line3D GetIntersection()
        {
            // firstPlane's method computes the line; the order of the planes comes from the
            // builder, which passes its own plane first.
            return firstPlane.GetLineIntersectingPlanes(secondPlane, ToleranceValue);
        }

        public bool IsParallel()
        {
            return firstPlane.IsPlaneParallel(secondPlane, ToleranceValue);
        }

        public bool IsEqual()
        {
            // Uses the tolerance overload of Equals, not object equality.
            return firstPlane.Equals(secondPlane, ToleranceValue);
        }
    }
}
