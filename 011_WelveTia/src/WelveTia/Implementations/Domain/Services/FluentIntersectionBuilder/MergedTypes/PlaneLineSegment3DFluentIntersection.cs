/*
 * Answers intersection questions between a plane and a finite line segment by passing the segment
 * and the current tolerance to the plane's geometry methods. The tolerance starts at 1e-6 and is
 * read on each call, so a change made before a query applies to that query.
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
    public class PlaneLineSegment3DFluentIntersection :
        Tolerance<IPlaneLineSegment3DFluentIntersection>,
        IPlaneLineSegment3DFluentIntersection
    {
        private readonly Plane plane;
        private readonly LineSegment3D lineSegment3D;

        public PlaneLineSegment3DFluentIntersection(
            Plane plane,
            LineSegment3D lineSegment3D)
        {
            this.plane = plane;
            this.lineSegment3D = lineSegment3D;
            SetBuilder(this);
            // Math.Pow(10, -6) is 0.000001, the same default the other plane pairings use.
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return plane.GetIntersectionPoint(lineSegment3D, ToleranceValue);
        }

        public bool IsParallel()
        {
            // Unlike the line pairing, the whole segment is passed rather than only its direction,
            // so the plane's segment overload receives the endpoints as well.
            return plane.IsDirectionPerpendicularToPlane(lineSegment3D, ToleranceValue);
        }

        public bool IsIntersecting()
        {
            return plane.IsIntersectingPlane(lineSegment3D, ToleranceValue);
        }

        public bool IsOnPlane()
        {
            return plane.IsOnPlane(lineSegment3D, ToleranceValue);
        }
    }
}
