/*
 * A generic box contract over a point type T derived from Point2D, where TBox is the concrete box
 * type. Minimum, maximum and size are all given as T. The point and box tests each come in three
 * forms: default tolerance, tolerance as decimal places, or tolerance as a double. Add and
 * AddRange return a TBox that combines boxes.
 */
using System.Collections.Generic;

namespace Common.Geometry.Common;

public interface IBox<T, TBox> where T : Point2D
{ 
    T MinimumPoint { get; }
    T MaximumPoint {get; }
    T Size {  get; }
    bool IsPointInside(T point);
    bool IsPointInside(T point, int decimalTolerance);
    bool IsPointInside(T point, double tolerance);
    bool IsPointInsideNotOnEdge(T point);
    bool IsPointInsideNotOnEdge(T point, int decimalTolerance);
    bool IsPointInsideNotOnEdge(T point, double tolerance);
    bool IsBoxInside(TBox otherBoundingBox);
    bool IsBoxInside(TBox otherBoundingBox, int decimalTolerance);
    bool IsBoxInside(TBox otherBoundingBox, double tolerance);
    bool IsIntersecting(TBox otherBoundingBox2D);
    bool IsIntersecting(TBox otherBoundingBox2D, int decimalTolerance);
    bool IsIntersecting(TBox otherBoundingBox2D, double tolerance);
    
    TBox Add(TBox box);
    TBox AddRange(IEnumerable<TBox> boxes);
}
