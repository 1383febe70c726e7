using System.Collections.Generic;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry.Intersection;

/// <summary>
/// Segment intersections; overlaps with segments or rays give point lists.
/// </summary>
public interface ILineSegmentIntersections2D : ILineRayIntersectionCount, IBox2DExtension, IEndPoints<Point2D>
{
    /// <summary>
    /// Gives an intersection only when it falls within the segment.
    /// </summary>
    IToleranceBuilder<Point2D> GetIntersection(Line2D line2D);                              // Get intersection but only if both lines are in the line segment.
    ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment2D);   // Single point at the most, or line segment when overlapping.
    /// <summary>
    /// Gives one point for a crossing, or a list of points when the ray overlaps the segment.
    /// </summary>
    ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineRay2D lineRay2D);           // Single point at the most, or line segment when overlapping.
    IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc2D);                         // Multiple points when returning.
    IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle2D);                   // Multiple points when returning.
    IToleranceBuilder<bool> IsIntersecting(Line2D line2D);
    /// <summary>
    /// The second result type covers the overlapping case.
    /// </summary>
    ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment2D);
    ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineRay2D lineRay2D);
    IToleranceBuilder<bool> IsIntersecting(Arc2D arc2D);
    IToleranceBuilder<bool> IsIntersecting(Circle2D circle2D);
}
