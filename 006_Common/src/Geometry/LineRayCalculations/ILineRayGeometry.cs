/*
 * Collects 2D shapes (arcs, circles, lines, segments, rays and intersection counters) into one
 * geometry and answers ray and direction queries against it. Each query returns a tolerance
 * builder, so no result is produced until the caller picks a default, decimal or absolute
 * tolerance.
 */
namespace Common.Geometry.LineRayCalculations
{
    using System.Collections.Generic;
    using global::Common.Interfaces;

    public interface ILineRayGeometry
    {
        /// <summary>
        /// Every Add overload returns the geometry itself, so all parts can be added in one chained
        /// expression before any query is made.
        /// </summary>
        ILineRayGeometry Add(Arc2D arc);

        ILineRayGeometry Add(Circle2D circle);

        ILineRayGeometry Add(Line2D line2D);

        ILineRayGeometry Add(LineSegment2D lineSegment);

        ILineRayGeometry Add(LineRay2D lineRay2D);

        ILineRayGeometry Add(ILineRayIntersectionCount lineRayIntersection);

        ILineRayGeometry Add(System.Collections.Generic.IEnumerable<ILineRayIntersectionCount> lineRayIntersections);

        IToleranceBuilder<bool> IsIntersectingNotIncludingStartPoint(LineRay2D lineRay2D);

        IToleranceBuilder<System.Collections.Generic.IEnumerable<Point2D>> GetPointsSeenFromDirection(Point2D direction);

        IToleranceBuilder<System.Collections.Generic.IEnumerable<VisiblePart1DFromDirection>> Get1DVisibleParts(Point2D direction);
        
        IToleranceBuilder<int> GetFirstGeometryPartsIndexIntersecting(LineRay2D lineRay2D);

        IToleranceBuilder<bool> IsInside(Point2D point);

        IToleranceBuilder<bool> IsInsideNotOn(Point2D point);

        /// <summary>
        /// IntersectionCount and UniqueIntersectionCount take the same ray, as do GetIntersections
        /// and GetUniqueIntersections, so callers choose between plain and unique results by
        /// method.
        /// </summary>
        IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D);

        IToleranceBuilder<int> UniqueIntersectionCount(LineRay2D lineRay2D);

        IToleranceBuilder<IEnumerable<Point2D>> GetIntersections(LineRay2D lineRay2D);

        IToleranceBuilder<IEnumerable<Point2D>> GetUniqueIntersections(LineRay2D lineRay2D);
    }
}
