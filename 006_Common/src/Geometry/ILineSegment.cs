using System;
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry;

/// <summary>
/// A segment runs from Point1 to Point2, so direction matters unless a method says otherwise.
/// </summary>
public interface ILineSegment<TLineSegment, TPointType> : IEquatable<TLineSegment>, IScale<TLineSegment>, ICloneable<TLineSegment>, ICenter<TPointType>, IEndPoints<TPointType>, IDirection<TPointType>
{
    TPointType Point1 { get; }
    TPointType Point2 { get; }
    TPointType GetVector();              // Vector from P1 to P2
    double GetLength();                  // Length of this line segment.
    TLineSegment Add(TPointType point);
    TLineSegment Subtract(TPointType point);
    TLineSegment Round(int decimals);
    TPointType Max(); // Return most positive point
    TPointType Min(); // Return most negative point
    IToleranceBuilder<bool> IsEndPoint(TPointType point);
    /// <summary>
    /// Returns the fewest segments that cover the input.
    /// </summary>
    IToleranceBuilder<IEnumerable<TLineSegment>> JoinWherePossible(IEnumerable<TLineSegment> lineSegments);    // Will join where possible into minimum amount of line segments.
    IToleranceBuilder<IEnumerable<TLineSegment>> SplitInSmallSegments(IEnumerable<TLineSegment> lineSegments); // Will split into minimum amount of line segments where non-overlapping line segment interacts with this line segment.
    /// <summary>
    /// Gives zero length unless the segments overlap.
    /// </summary>
    IToleranceBuilder<double> IntersectionLength(TLineSegment otherLineSegment);                               // Only gives a value if overlapping
    IToleranceBuilder<bool> IsContinuously(TLineSegment lineSegment);                                          // Its continuously if start- or endpoint point is on line and there is no intersection.
    IToleranceBuilder<bool> IsOnSegment(TPointType point); 
    IToleranceBuilder<bool> EqualLineSegments(TLineSegment other);
    IToleranceBuilder<bool> EqualsIgnoreDirection(TLineSegment other);
    /// <summary>
    /// Swaps the endpoints, for example (0,0)-&gt;(2,1) becomes (2,1)-&gt;(0,0).
    /// </summary>
    TLineSegment SwitchDirection();         // From (x1,y1)->(x2,y2) to (x2,y2)->(x1,y1)
    /// <summary>
    /// The pieces of this segment left after the given segment is taken out; can be empty or two
    /// pieces.
    /// </summary>
    IToleranceBuilder<IEnumerable<TLineSegment>> RemoveFromThis(TLineSegment lineSegment);
    IToleranceBuilder<IEnumerable<TLineSegment>> RemoveFromThis(IEnumerable<TLineSegment> lineSegments);
    IToleranceBuilder<TLineSegment> Merge(TLineSegment lineSegment);
    IToleranceBuilder<bool> CanMerge(TLineSegment lineSegment);
    /// <summary>
    /// The input must be ordered, start in this segment and run in the same direction.
    /// </summary>
    IToleranceBuilder<TLineSegment> Merge(IEnumerable<TLineSegment> lineSegments);          // Assuming lineSegments is sorted continuously, starting in this, and in the same direction.
    IToleranceBuilder<IEnumerable<TLineSegment>> Split(IEnumerable<TLineSegment> lineSegments);  // Splits this to continuous parts -> No overlapping lines. Where lineSegments is not overlapping with itself
    IToleranceBuilder<IEnumerable<TLineSegment>> Continuously(IEnumerable<TLineSegment> lineSegments);          // Will return Continuously line segments - could be less than origin. From two points
    IToleranceBuilder<bool> IsParallelIntersecting(TLineSegment lineSegment);                                                   // Try to find shared origin or endpoints with another line segment or normal intersection. 
    IToleranceBuilder<IEnumerable<TPointType>> ParallelIntersections(TLineSegment lineSegment);
    double DistanceToPoint(TPointType point);
    /// <summary>
    /// Every point must lie on the line; each consecutive pair of points becomes one segment.
    /// </summary>
    IToleranceBuilder<IEnumerable<TLineSegment>> SplitLine(IEnumerable<TPointType> points);  // Points shall be on line, and it will create segments for every two points.
    IToleranceBuilder<bool> IsOverlapping(TLineSegment lineSegment);
    IToleranceBuilder<bool> IsOverlapping(IEnumerable<TLineSegment> lineSegment);
    IToleranceBuilder<IEnumerable<TLineSegment>> GetOverlappingParts(IEnumerable<TLineSegment> lineSegment);
    TPointType ClosestPoint(TPointType point); 
    double DistanceToLineSegment(TLineSegment other);
    /// <summary>
    /// Scalars are positions along the segment, mapped into points.
    /// </summary>
    List<TPointType> PointFromScalars(IEnumerable<double> scalarPoints);
    LineSegment1D LineSegmentTo1D(TLineSegment lineSegment);
}
