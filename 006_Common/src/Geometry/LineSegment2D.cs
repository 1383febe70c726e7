/*
 * A mutable two-dimensional line segment between Point1 and Point2. Most queries wrap this
 * segment, together with the other segments or a point, in a LineSegmentsParallel2D or
 * LineSegmentPoint2D context. They pass that context to a calculator class and return a tolerance
 * builder, so nothing is computed until the caller picks a tolerance. Add, Subtract, Scale, Round,
 * Offset and SwitchDirection change the endpoints in place and return this for chaining. Callers
 * that need the original geometry must DeepCopy first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry.Builder;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.LineSegment2D;
using Common.Geometry.Common;
using Common.Geometry.Intersection;
using Common.Geometry.LineRayCalculations;
using Common.Geometry.LineSegmentOperations;
using Common.Implementations;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry
{
  public sealed class LineSegment2D : ILine2D<LineSegment2D, LineSegment3D>, IDirection<Point2D>,
    IGeometry2D<LineSegment2D>, ICloneable<LineSegment2D>, IBox2DExtension, IGlobalTransformation<LineSegment3D>,
    ILineSegmentIntersections2D, ILineRayIntersectionCount, IEndPoints<Point2D>, ILineSegment2DExtension,
    ILine2DExtensions, ILineSegment<LineSegment2D, Point2D>, IEquatable<LineSegment2D>, IScale<LineSegment2D>,
    ICenter<Point2D>
  {
    /// <summary>
    /// Only SwitchDirection reassigns the endpoints, but the transforming methods change the point
    /// objects these properties hold.
    /// </summary>
    public Point2D Point1 { get; private set; }

    public Point2D Point2 { get; private set; }

    /// <summary>
    /// Internal, so code outside the assembly builds segments through NewLineSegment. The segment
    /// stores DeepCopy results rather than the argument objects themselves.
    /// </summary>
    internal LineSegment2D(Point2D point1, Point2D point2)
    {
      Point1 = point1.DeepCopy();
      Point2 = point2.DeepCopy();
    }

    /// <summary>
    /// Moves both endpoints by the same vector, so direction and length are kept. Mutates this
    /// instance.
    /// </summary>
    public LineSegment2D Add(Point2D point)
    {
      Point1.Add(point);
      Point2.Add(point);
      return this;
    }

    public LineSegment2D Subtract(Point2D point)
    {
      Point1.Subtract(point);
      Point2.Subtract(point);
      return this;
    }

    /// <summary>
    /// Scales both endpoint coordinates about the origin, so a segment that does not pass through
    /// the origin also moves. For example, (1,1)-(3,1) scaled by 2 becomes (2,2)-(6,2).
    /// </summary>
    public LineSegment2D Scale(double scaleValue)
    {
      Point1.Scale(scaleValue);
      Point2.Scale(scaleValue);
      return this;
    }

    /// <summary>
    /// Rounds each endpoint in place to the given number of decimals.
    /// </summary>
    public LineSegment2D Round(int decimals)
    {
      Point1.Round(decimals);
      Point2.Round(decimals);
      return this;
    }

    /// <summary>
    /// Works on a copy of Point1, so the endpoint itself is not altered by MaximumSize. Min does
    /// the same with MinimumSize.
    /// </summary>
    public Point2D Max() => Point1.DeepCopy().MaximumSize(Point2);

    public Point2D Min() => Point1.DeepCopy().MinimumSize(Point2);

    public double DistanceToPoint(Point2D point)
    {
      // A null point gives NaN instead of an exception.
      if (point == null) return double.NaN;

      var lineSegmentPoint2D = new LineSegmentPoint2D(this, point);
      // DistanceToPoints yields a sequence. With the single point given here, its first entry is
      // the distance wanted.
      return lineSegmentPoint2D.DistanceToPoints().First();
    }

    public IToleranceBuilder<IEnumerable<LineSegment2D>> SplitLine(IEnumerable<Point2D> points)
    {
      var lineSegmentPoint2D = new LineSegmentPoint2D(this, points);
      // Returns a builder; the split happens only once a tolerance is chosen on it.
      return new SplitByPoints<LineSegment2D>(lineSegmentPoint2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> IsOverlapping(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new IsLineSegmentOverlapping<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> IsOverlapping(IEnumerable<LineSegment2D> lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new IsAnyLineSegmentOverlapping<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<IEnumerable<LineSegment2D>> GetOverlappingParts(IEnumerable<LineSegment2D> lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new OverlappingPart<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public Point2D ClosestPoint(Point2D point)
    {
      var parallel2D = new LineSegmentsParallel2D(this, point);

      // Unlike most queries here, this one calculates at once with no tolerance step, as does
      // DistanceToLineSegment.
      return new ClosestPoint<LineSegment2D, Point2D>(parallel2D).Calculate();
    }

    public double DistanceToLineSegment(LineSegment2D other)
    {
      var parallel2D = new LineSegmentsParallel2D(this, other);
      return new DistanceToLineSegment<LineSegment2D, Point2D>(parallel2D).Calculate();
    }

    public List<Point2D> PointFromScalars(IEnumerable<double> scalarPoints)
    {
      var parallel2D = new LineSegmentsParallel2D(this, new Point2D());
      return new PointFromScalars<LineSegment2D, Point2D>(parallel2D, scalarPoints).Calculate();
    }

    public LineSegment1D LineSegmentTo1D(LineSegment2D lineSegment)
    {
      var lineSegmentsParallel1D = new LineSegmentsParallel2D(this, lineSegment);
      var lineSegmentTo1D = new LineSegmentTo1D<LineSegment2D, Point2D>(lineSegmentsParallel1D);
      return lineSegmentTo1D.Calculate();
    }

    /// <summary>
    /// Unit vector from Point1 towards Point2, so it flips when SwitchDirection is called.
    /// </summary>
    public Point2D GetDirection() => new Point2D(Point1, Point2).ConvertToUnitVector();

    /// <summary>
    /// Passes copies of the endpoints, so the returned line does not share point objects with this
    /// segment.
    /// </summary>
    public Line2D GetLine() => Line2D.NewLine().StartPoint(Point1.DeepCopy()).EndPoint(Point2.DeepCopy());

    /// <summary>
    /// Returns this instance itself, so changes made through the result change this segment.
    /// </summary>
    public LineSegment2D GetLineSegment() => this;

    /// <summary>
    /// Vector from Point1 to Point2. For (1,1)-(4,5) it is (3,4), and GetLength then gives 5.
    /// </summary>
    public Point2D GetVector() => new Point2D(Point1, Point2);

    public double GetLength() => GetVector().GetLength();

    public IToleranceBuilder<bool> IsEndPoint(Point2D point)
    {
      var lineSegmentTo1D = new LineSegmentPoint2D(this, point);
      return new IsEndPoint<LineSegment2D>(lineSegmentTo1D).InitializeToleranceBuilder();
    }

    /// <summary>
    /// Adds half the vector to a copy of Point1. For (1,1)-(4,5) the center is (2.5,3).
    /// </summary>
    public Point2D GetCenter() => Point1.DeepCopy().Add(GetVector().Scale(0.5));

    /// <summary>
    /// Box spanned by the two endpoints.
    /// </summary>
    public BoundingBox2D GetBoundingBox2D() => new(Point1, Point2);

    public IToleranceBuilder<Point2D> GetIntersection(Line2D line2D)
    {
      return new Line2DLineSegment2DIntersection(line2D, this).InitializeToleranceBuilder();
    }

    /// <summary>
    /// The segment and ray variants return their calculator directly as an
    /// ILineSegmentToleranceBuilder, without calling InitializeToleranceBuilder.
    /// </summary>
    public ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment2D)
    {
      return new LineSegments2DIntersection(this, lineSegment2D);
    }

    public ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineRay2D lineRay2D)
    {
      return new LineSegment2DLineRayIntersection(lineRay2D, this);
    }

    public IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc2D)
    {
      return new ArcLineSegment2DIntersection(arc2D, this).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle2D)
    {
      return new CircleLineSegment2DIntersection(circle2D, this).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> IsIntersecting(Line2D line2D)
    {
      return new Line2DLineSegment2DIsIntersecting(line2D, this).InitializeToleranceBuilder();
    }

    public ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineRay2D lineRay2D)
    {
      return new LineSegment2DLineRayIsIntersecting(lineRay2D, this);
    }

    public IToleranceBuilder<bool> IsIntersecting(Arc2D arc2D)
    {
      return new ArcLineSegment2DIsIntersecting(arc2D, this).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> IsIntersecting(Circle2D circle2D)
    {
      return new CircleLineSegment2DIsIntersecting(circle2D, this).InitializeToleranceBuilder();
    }

    public ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment2D)
    {
      return new LineSegments2DIsIntersecting(this, lineSegment2D);
    }

    public ILineRayGeometry CreateGeometry() => new LineRayGeometry();

    public IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay2D lineRay2D)
    {
      return new LineSegment2DLineRayIntersections(lineRay2D, this).InitializeToleranceBuilder();
    }

    /// <summary>
    /// The direction is not used; both endpoints are always returned, as copies.
    /// </summary>
    public IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction)
    {
      return new List<Point2D> {Point1.DeepCopy(), Point2.DeepCopy()};
    }

    public IToleranceBuilder<bool> IsParallel(Point2D direction)
    {
      var parallelToleranceCalculator = new IsParallelToleranceCalculator(GetDirection(), direction);
      return parallelToleranceCalculator.InitializeToleranceBuilder();
    }

    /// <summary>
    /// Counts the points found by the same segment-ray intersection calculator that
    /// GetIntersection(LineRay2D) uses, under the chosen tolerance.
    /// </summary>
    public IToleranceBuilder<int> IntersectionCount(LineRay2D lineRay2D)
    {
      return new CalculateToleranceCounter<Point2D>(new LineSegment2DLineRayIntersection(lineRay2D, this))
        .InitializeToleranceBuilder();
    }

    /// <summary>
    /// Same check as IsOnSegment.
    /// </summary>
    public IToleranceBuilder<bool> IsOn(Point2D point) => IsOnSegment(point);

    /// <summary>
    /// The Default variants apply ToleranceDefault to the matching IsIntersecting builder and
    /// return a plain bool.
    /// </summary>
    public bool IsIntersectingDefault(Line2D line2D) => IsIntersecting(line2D).ToleranceDefault();

    public bool IsIntersectingDefault(LineSegment2D lineSegment2D) => IsIntersecting(lineSegment2D).ToleranceDefault();

    public bool IsIntersectingDefault(LineRay2D lineRay2D) => IsIntersecting(lineRay2D).ToleranceDefault();

    public bool IsIntersectingDefault(Arc2D arc) => IsIntersecting(arc).ToleranceDefault();

    public bool IsIntersectingDefault(Circle2D circle) => IsIntersecting(circle).ToleranceDefault();

    /// <summary>
    /// Ray starting at Point1 and pointing along the segment towards Point2.
    /// </summary>
    public LineRay2D Point1LineRay() =>
      LineRay2D.NewLineRay().Point(Point1.DeepCopy()).Direction(GetDirection());

    /// <summary>
    /// Ray starting at Point2 and pointing back towards Point1, because the direction is scaled by
    /// -1.
    /// </summary>
    public LineRay2D Point2LineRay() =>
      LineRay2D.NewLineRay().Point(Point2.DeepCopy()).Direction(GetDirection().Scale(-1));

    public LineSegment3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
    {
      // Each endpoint is rotated by the quaternion and placed at the placement point
      // independently; the results become the 3D segment's endpoints.
      var pointLocalToGlobal1 = Point1.TransformLocalToGlobal(quaternion, placement);
      var pointLocalToGlobal2 = Point2.TransformLocalToGlobal(quaternion, placement);
      return LineSegment3D.NewLineSegment().Point1(pointLocalToGlobal1).Point2(pointLocalToGlobal2);
    }

    /// <summary>
    /// Moves both endpoints by the counter-clockwise perpendicular of the direction, times offset.
    /// A negative offset moves to the other side. GetLine works on copies, so computing the normal
    /// does not touch the endpoints before they are shifted.
    /// </summary>
    public LineSegment2D Offset(double offset)
    {
      var normalDirection = GetLine().GetDirectionPerpendicularCounterClockwise().Scale(offset);
      Point1.Add(normalDirection);
      Point2.Add(normalDirection);
      return this;
    }

    /// <summary>
    /// Copies the endpoints before passing them to the builder, so the new segment holds its own
    /// point objects.
    /// </summary>
    public LineSegment2D DeepCopy() => NewLineSegment().Point1(Point1.DeepCopy()).Point2(Point2.DeepCopy());

    /// <summary>
    /// MemberwiseClone shares the Point1 and Point2 objects with the original. An in-place change
    /// such as Add on either segment therefore moves both.
    /// </summary>
    public LineSegment2D ShallowCopy() => (LineSegment2D) MemberwiseClone();

    public static IPoint1Builder NewLineSegment() => new LineSegmentBuilder();

    public IToleranceBuilder<IEnumerable<LineSegment2D>> JoinWherePossible(IEnumerable<LineSegment2D> lineSegments)
    {
      // This segment is put first in the list, ahead of the given segments, before joining is
      // attempted.
      var newList = new List<LineSegment2D> {this};
      newList.AddRange(lineSegments);
      return new JoinWherePossible2D(newList).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<IEnumerable<LineSegment2D>> SplitInSmallSegments(IEnumerable<LineSegment2D> lineSegments)
    {
      return new SplitInSmallSegments<LineSegment2D, Point2D>(
          new LineSegmentsParallel2D(this, lineSegments))
        .InitializeToleranceBuilder();
    }

    public IToleranceBuilder<double> IntersectionLength(LineSegment2D otherLineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, otherLineSegment);
      return new IntersectingLength<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> IsContinuously(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new IsContinuously<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> IsOnSegment(Point2D point)
    {
      var parallel2D = new LineSegmentPoint2D(this, point);
      return new IsOnSegment<LineSegment2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> EqualLineSegments(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new Equals<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> EqualsIgnoreDirection(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new EqualsIgnoreDirection<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    /// <summary>
    /// Swapping the endpoints reverses the segment. GetDirection, GetVector and the two line rays
    /// change sign; length and bounding box stay the same.
    /// </summary>
    public LineSegment2D SwitchDirection()
    {
      (Point2, Point1) = (Point1, Point2);
      return this;
    }

    public IToleranceBuilder<IEnumerable<LineSegment2D>> RemoveFromThis(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new RemoveFromThis<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<IEnumerable<LineSegment2D>> RemoveFromThis(IEnumerable<LineSegment2D> lineSegments)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegments);
      return new RemoveMultipleFromThis<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<LineSegment2D> Merge(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new Merge<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    /// <summary>
    /// Uses the same calculator as IsParallelIntersecting, so both methods give the same answer for
    /// the same pair.
    /// </summary>
    public IToleranceBuilder<bool> CanMerge(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new IsParallelIntersecting<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<LineSegment2D> Merge(IEnumerable<LineSegment2D> lineSegments)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegments);
      return new MergeMultiple<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<IEnumerable<LineSegment2D>> Split(IEnumerable<LineSegment2D> lineSegments)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegments);
      return new Split<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<IEnumerable<LineSegment2D>> Continuously(IEnumerable<LineSegment2D> lineSegments)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegments);
      return new Continuously<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<bool> IsParallelIntersecting(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new IsParallelIntersecting<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    public IToleranceBuilder<IEnumerable<Point2D>> ParallelIntersections(LineSegment2D lineSegment)
    {
      var parallel2D = new LineSegmentsParallel2D(this, lineSegment);
      return new ParallelIntersections<LineSegment2D, Point2D>(parallel2D).InitializeToleranceBuilder();
    }

    /// <summary>
    /// Uses the default tolerance of EqualLineSegments, so two segments whose endpoints are close
    /// enough under that tolerance count as equal.
    /// </summary>
    public bool Equals(LineSegment2D other) => EqualLineSegments(other).ToleranceDefault();

    /// <summary>
    /// Returns the stored point objects, not copies, so mutating an entry changes this segment.
    /// GetPointsSeenFromDirection, by contrast, hands out copies.
    /// </summary>
    public List<Point2D> GetEndPoints() => new() {Point1, Point2};

    /// <summary>
    /// Tests whether the boxes overlap in more than one point, rounding to the given number of
    /// decimals.
    /// </summary>
    public bool IsMoreThanSinglePointIntersecting(BoundingBox2D boundingBox2D, int decimalTolerance)
    {
      var thisBoundingBox = GetBoundingBox2D();

      // A box whose maximum corner meets this segment's minimum corner touches it only at that
      // corner. For a box (0,0)-(2,2) and a segment (2,2)-(5,4), this returns false.
      if (boundingBox2D.MaximumPoint.Equals(thisBoundingBox.MinimumPoint, decimalTolerance)) return false;

      // The same corner-only case from the opposite side, where the box's minimum corner meets
      // this segment's maximum corner.
      if (boundingBox2D.MinimumPoint.Equals(thisBoundingBox.MaximumPoint, decimalTolerance)) return false;

      // Any other contact, including sharing part of an edge, is left to the general box
      // intersection test.
      return boundingBox2D.IsIntersecting(thisBoundingBox, decimalTolerance);
    }
  }
}
