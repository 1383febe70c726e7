/*
 * Starts a fluent intersection by taking the first object and returning the builder for its type,
 * a line, line segment or plane, on which the second object is then set. Each call returns a new
 * builder.
 */
using Common.Geometry;
using Domain.Services.FluentIntersectionBuilder.Builders;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.Builders
{
    public class FluentIntersection : IFluentIntersection
    {
        public ILine3DIntersectionBuilder SetFirstObject(Line3D @object)
        {
            return new Line3DIntersectionBuilder(@object);
        }

        public ILineSegment3DIntersectionBuilder SetFirstObject(LineSegment3D @object)
        {
            return new LineSegment3DIntersectionBuilder(@object);
        }

        public IPlaneIntersectionBuilder SetFirstObject(Plane @object)
        {
            return new PlaneIntersectionBuilder(@object);
        }
    }
}
