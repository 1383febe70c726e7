using System.Collections.Generic;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry.Intersection;

/// <summary>
/// Line-type intersections give at most one result; arcs and circles give a list.
/// </summary>
public interface IIntersections2D<out TLineOutput> : ILineRayIntersectionCount, IBox2DExtension, IEndPoints<Point2D>
{
    IToleranceBuilder<TLineOutput> GetIntersection(Line2D line);                 // Single point at the most.
    IToleranceBuilder<TLineOutput> GetIntersection(LineSegment2D lineSegment);   // Single point at the most.
    IToleranceBuilder<TLineOutput> GetIntersection(LineRay2D lineRay2D);         // Single point at the most.
    IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc);                // Multiple points when returning.
    IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle);          // Multiple points when returning.
    IToleranceBuilder<bool> IsIntersecting(Line2D line);
    IToleranceBuilder<bool> IsIntersecting(LineSegment2D lineSegment);
    IToleranceBuilder<bool> IsIntersecting(LineRay2D lineRay2D);
    IToleranceBuilder<bool> IsIntersecting(Arc2D arc);
    IToleranceBuilder<bool> IsIntersecting(Circle2D circle);
}
