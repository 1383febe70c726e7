/*
 * Static entry points for the geometry builders. Each call returns a new builder instance, typed
 * as the first step of a fluent chain, so no state is shared between chains. The nested generic
 * return types fix the order in which values must be supplied; for example, a circle takes a
 * center, then a radius, and then yields a Circle2D.
 */
using Common.Geometry.Builder.Arc;

using Common.Geometry.Builder.Circle;

using Common.Geometry.Builder.Common;

using Common.Geometry.Builder.Line;

using Common.Geometry.Builder.Line3D;

using Common.Geometry.Builder.Plane;
using Common.Geometry.Builder.LineRay;
using Common.Geometry.Builder.LineSegment2D;
using Common.Geometry.LineRayCalculations;
using Common.Geometry.Builder.LineSegment3D;



namespace Common.Geometry.Builder
{
    public sealed class GeometryBuilder
    {
        /// <summary>
        /// The chain for an arc is center, then radius, then a rotation step that finishes the arc.
        /// </summary>
        public static ICenterBuilder<IRadiusBuilder<IArcRotationBuilder>> Arc()
        {
            return new ArcBuilder();
        }

        public static ICenterBuilder<IRadiusBuilder<Circle2D>> Circle()
        {
            return new CircleBuilder();
        }

        public static IStart2DPointBuilder<ILineDirectionBuilder> Line()
        {
            return new LineBuilder();
        }

        /// <summary>
        /// The global:: prefix reaches the type Common.Geometry.Line3D, because inside this class
        /// the bare name Line3D would bind to this method or to the Builder.Line3D namespace.
        /// </summary>
        public static IStart3DPointBuilder<ILine3DDirectionBuilder<global::Common.Geometry.Line3D>> Line3D()
        {
            return new Line3DBuilder();
        }

        public static IPointBuilder LineRay()
        {
            return new LineRayBuilder();
        }

        public static IPoint1Builder LineSegment2D()
        {
            return new LineSegmentBuilder();
        }

        public static IPoint13DBuilder LineSegment3D()
        {
            return new LineSegment3DBuilder();
        }

        public static IPointOnPlaneBuilder Plane()
        {
            return new PlaneBuilder();
        }

        /// <summary>
        /// Unlike the other members, this returns a line-ray calculation object rather than a
        /// builder.
        /// </summary>
        public static ILineRayGeometry Geometry()
        {
            return new LineRayGeometry();
        }
    }
}
