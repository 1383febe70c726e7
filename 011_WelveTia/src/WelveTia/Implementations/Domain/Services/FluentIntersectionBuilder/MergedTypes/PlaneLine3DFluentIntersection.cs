/*
 * Answers intersection questions between a plane and an infinite line by passing the line and the
 * current tolerance to the plane's own geometry methods. The tolerance defaults to 1e-6 and is
 * read on each call, so any change made through the Tolerance base before a query takes effect for
 * that query.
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
    public class PlaneLine3DFluentIntersection :
        Tolerance<IPlaneLine3DFluentIntersection>,
        IPlaneLine3DFluentIntersection

    {
        private readonly Plane plane;
        private readonly Line3D line;

        public PlaneLine3DFluentIntersection(
            Plane plane,
            Line3D line)
        {
            this.plane = plane;
            this.line = line;
            // Registers this instance with the Tolerance base before the default tolerance is
            // assigned.
            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);

        }

        public Point3D GetIntersection()
        {
            return plane.GetIntersectionPoint(
                line,
                ToleranceValue
            );
        }

        public bool IsParallel()
        {
            // Only the line's direction is tested, so the line's position plays no part in this
            // answer; IsOnPlane, by contrast, takes the whole line.
            return plane.IsDirectionPerpendicularToPlane(line.Direction, ToleranceValue);
        }

        public bool IsIntersecting()
        {
            return plane.IsIntersectingPlane(line, ToleranceValue);
        }

        public bool IsOnPlane()
        {
            return plane.IsOnPlane(line, ToleranceValue);
        }
    }
}
