/*
 * Holds a plane as the first object and pairs it, by overload, with a line segment, a line,
 * another plane or a bar definition, returning a new intersection object each time. The plane
 * stays the first argument in every pairing, and a bar is handled through the same
 * plane-and-segment interface as a line segment.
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
    public class PlaneIntersectionBuilder : IPlaneIntersectionBuilder
    {
        private readonly Plane plane;

        public PlaneIntersectionBuilder(Plane plane)
        {
            this.plane = plane;
        }

        public IPlaneLineSegment3DFluentIntersection SetSecondObject(LineSegment3D @object)
        {
            return new PlaneLineSegment3DFluentIntersection(plane, @object);
        }

        public IPlaneLine3DFluentIntersection SetSecondObject(Line3D @object)
        {
            return new PlaneLine3DFluentIntersection(plane, @object);
        }

        public IPlanePlaneFluentIntersection SetSecondObject(Plane @object)
        {
            // This builder's plane becomes firstPlane, the one whose methods
            // PlanePlaneFluentIntersection calls.
            return new PlanePlaneFluentIntersection(plane, @object);
        }

        public IPlaneLineSegment3DFluentIntersection SetSecondObject(IElementDefinition<IBarMark> @object)
        {
            return new BarPlaneFluentIntersection(plane, @object);
        }
    }
}
