/*
 * The base 2D geometry contract that the intersection interfaces extend. Most queries return an
 * IToleranceBuilder, so the caller sets a tolerance before getting intersections, a parallel
 * check, an intersection count or an on-geometry check. The IsIntersectingDefault overloads skip
 * that step and return a bool directly.
 */
using System.Collections.Generic;
using Common.Geometry.Common;
using Common.Geometry.LineRayCalculations;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry;

public interface ILineRayIntersectionCount : IBox2DExtension, IEndPoints<Point2D>
{
    ILineRayGeometry CreateGeometry();
    IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay2D lineRay2D);
    IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction);
    IToleranceBuilder<bool> IsParallel(Point2D direction);
    IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D);
    IToleranceBuilder<bool> IsOn(Point2D point);
    bool IsIntersectingDefault(Line2D line2D);
    bool IsIntersectingDefault(LineSegment2D lineSegment2D);
    bool IsIntersectingDefault(LineRay2D lineRay2D);
    bool IsIntersectingDefault(Arc2D arc);
    bool IsIntersectingDefault(Circle2D circle);
}
