using System.Collections.Generic;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry.Intersection;

/// <summary>
/// Ray intersections; a segment that overlaps the ray yields a list of points.
/// </summary>
public interface ILineRayIntersections2D : ILineRayIntersectionCount, IBox2DExtension, IEndPoints<Point2D>
{
    
    IToleranceBuilder<Point2D> GetIntersection(Line2D line2D);                               // Single point at the most.
    /// <summary>
    /// Gives one point for a crossing, or a list of points when the segment overlaps the ray.
    /// </summary>
    ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment2D);   // Single point at the most, or line segment when overlapping.
    IToleranceBuilder<Point2D> GetIntersection(LineRay2D lineRay2D);               // Single point at the most.
    IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc2D);                          // Multiple points when returning.
    IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle2D);                    // Multiple points when returning.
    IToleranceBuilder<bool> IsIntersecting(Line2D line2D);
    /// <summary>
    /// The second result type covers the case where the segment overlaps the ray.
    /// </summary>
    ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment2D);                 // For LineSegments, pps. overlapping.
    IToleranceBuilder<bool> IsIntersecting(LineRay2D lineRay2D);
    IToleranceBuilder<bool> IsIntersecting(Arc2D arc2D);
    IToleranceBuilder<bool> IsIntersecting(Circle2D circle2D);
}
