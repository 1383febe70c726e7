/*
 * Models a straight segment in 3D space between two endpoints. The constructor copies both points.
 * Add, Subtract, Round, Scale and Rotate work on the endpoint objects and return the same instance
 * so calls can be chained. Most queries wrap this segment and their argument in a
 * LineSegmentsParallel3D or LineSegmentPoint3D context and hand it to an operation object. That
 * object usually comes back as a tolerance builder, so nothing is computed until the caller picks
 * a tolerance. Instances come from NewLineSegment, because the constructor is internal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry.Builder.LineSegment3D;
using Common.Geometry.Common;
using Common.Geometry.Intersection;
using Common.Geometry.LineSegmentOperations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Common.Geometry
{
    public sealed class LineSegment3D :IBox3DExtension,
        ILineSegment3DExtension, ILine3DExtensions, IDirection<Point3D>, IObjectRotation<LineSegment3D>,
        ILineSegment<LineSegment3D, Point3D>, IEquatable<LineSegment3D>, IScale<LineSegment3D>,
        ICloneable<LineSegment3D>, ICenter<Point3D>, IEndPoints<Point3D>, ILocalTransformation<LineSegment2D>
    {
        public Point3D Point1 { get; private set; }
    
        public Point3D Point2 { get; private set; }

        internal LineSegment3D(Point3D point1, Point3D point2)
        {
            // Both endpoints are deep-copied, so the segment never shares Point3D objects with the
            // caller and its in-place edits cannot move the caller's points.
            Point1 = point1.DeepCopy();
            Point2 = point2.DeepCopy();
        }

        public LineSegment3D Add(Point3D point)
        {
            // The endpoint objects are updated in place and this same instance is returned, so any
            // shallow copy sees the change too.
            Point1.Add(point);
            Point2.Add(point);
            return this;
        }

        public LineSegment3D Subtract(Point3D point)
        {
            Point1.Subtract(point);
            Point2.Subtract(point);
            return this;
        }

        public LineSegment3D Round(int decimals)
        {
            Point1.Round(decimals);
            Point2.Round(decimals);
            return this;
        }

        public Point3D Max()
        {
            // Works on a copy of Point1, so the endpoint keeps its value whatever MaximumSize does
            // to its receiver.
            return Point1.DeepCopy().MaximumSize(Point2);
        }

        public Point3D Min()
        {
            return Point1.DeepCopy().MinimumSize(Point2);
        }

        public LineSegment3D Scale(double scale)
        {
            Point1.Scale(scale);
            Point2.Scale(scale);
            return this;
        }

        public Point3D GetVector()
        {
            // The vector formed from the two endpoints, freshly built on each call; GetLength,
            // GetCenter and GetDirection all derive from it.
            return new Point3D(Point1, Point2);
        }
        
        public double GetLength()
        {
            return GetVector().GetLength();
        }
        
        public IToleranceBuilder<bool> IsEndPoint(Point3D point)
        {
            // Only builds the check; the answer comes when the caller applies a tolerance to the
            // returned builder.
            return new IsEndPoint<LineSegment3D>(new LineSegmentPoint3D(this, point)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOnSegment(Point3D point)
        {
            return new IsOnSegment<LineSegment3D>(new LineSegmentPoint3D(this, point)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> EqualLineSegments(LineSegment3D lineSegment)
        {
            return new Equals<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegment)).InitializeToleranceBuilder();
        }
        
        public IToleranceBuilder<bool> EqualsIgnoreDirection(LineSegment3D lineSegment)
        {
            return new EqualsIgnoreDirection<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegment)).InitializeToleranceBuilder();
        }

        public ILineSegmentToleranceBuilder<Point3D, IList<Point3D>> GetIntersection(LineSegment3D other)
        {
            // The intersection object is itself the line-segment tolerance builder, so it is
            // returned directly instead of going through InitializeToleranceBuilder.
            return new LineSegments3DIntersection(this, other);
        }

        public IToleranceBuilder<Point3D> GetIntersection(Line3D line)
        {
            return new Line3DLineSegment3DIntersection(line, this).InitializeToleranceBuilder();
        }

        public List<Point3D> PointFromScalars(IEnumerable<double> scalarPoints
        )
        {
            return new PointFromScalars<LineSegment3D, Point3D>(
                    new LineSegmentsParallel3D(this, new Point3D()), scalarPoints).Calculate();
        }

        public LineSegment1D LineSegmentTo1D(LineSegment3D lineSegment)
        {
            return new LineSegmentTo1D<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegment)).Calculate();
        }

        public IToleranceBuilder<bool> IsIntersecting(Line3D line)
        {
            return new Line3DLineSegment3DIsIntersecting(line, this).InitializeToleranceBuilder();
        }

        public ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment3D otherSegment)
        {
            return new LineSegments3DIsIntersecting(this, otherSegment);
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> GetContinuously(IEnumerable<LineSegment3D> lineSegments)
        {
            return new Continuously<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegments)).InitializeToleranceBuilder();
        }

        public LineSegment2D TransformGlobalToLocal(Quaternion quaternion, Point3D placement)
        {
            var pointStart = Point1.TransformGlobalToLocal(quaternion, placement);
            var pointEnd = Point2.TransformGlobalToLocal(quaternion, placement);
            // When both endpoints land on the same local point there is no 2D segment to build, so
            // null is returned and callers must check for it.
            if (pointStart.Equals(pointEnd))
            {
                return null;
            }

            return LineSegment2D.NewLineSegment().Point1(pointStart).Point2(pointEnd);
        }

        public Point3D GetCenter()
        {
            // Point1 plus half of GetVector, added to a copy so the start point of this segment
            // does not move.
            return Point1.DeepCopy().Add(GetVector().Scale(0.5));
        }
        
        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Point1, Point2);
        }

        public Line3D Get3DLine()
        {
            return Line3D.NewLine().StartPoint(Point1).EndPoint(Point2);
        }

        public LineSegment3D Get3DLineSegment()
        {
            // Returns this instance itself, not a copy.
            return this;
        }
        
        public LineSegment3D DeepCopy()
        {
            return NewLineSegment().Point1(Point1.DeepCopy()).Point2(Point2.DeepCopy());
        }

        public LineSegment3D ShallowCopy()
        {
            // The copy shares the Point1 and Point2 objects with the original, so in-place edits
            // such as Add or Scale show up in both.
            return (LineSegment3D)MemberwiseClone();
        }
        
        public LineSegment3D Rotate(Quaternion quaternion)
        {
            Point1.Rotate(quaternion);
            Point2.Rotate(quaternion);
            return this;
        }
        
        public LineSegment3D SwitchDirection()
        {
            // Only the references are swapped and no point is changed, so a shallow copy taken
            // earlier keeps the old order.
            var tempPoint = Point2;
            var tempPoint2 = Point1;
            Point1 = tempPoint;
            Point2 = tempPoint2;
            return this;
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> RemoveFromThis(LineSegment3D lineSegment)
        {
            return new RemoveFromThis<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegment)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> RemoveFromThis(IEnumerable<LineSegment3D> lineSegments)
        {
            return new RemoveMultipleFromThis<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegments)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<LineSegment3D> Merge(LineSegment3D lineSegment)
        {
            return new Merge<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegment)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> CanMerge(LineSegment3D lineSegment)
        {
            // Uses the same IsParallelIntersecting operation as the IsParallelIntersecting method
            // below.
            return new IsParallelIntersecting<LineSegment3D, Point3D>
                (new LineSegmentsParallel3D(this, lineSegment)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<LineSegment3D> Merge(IEnumerable<LineSegment3D> lineSegments)
        {
            return new MergeMultiple<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegments)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> Split(IEnumerable<LineSegment3D> lineSegments)
        {
            return new Split<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegments)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> Continuously(IEnumerable<LineSegment3D> lineSegments)
        {
            // Same operation as GetContinuously.
            return new Continuously<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegments)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsParallelIntersecting(LineSegment3D lineSegment)
        {
            return new IsParallelIntersecting<LineSegment3D, Point3D>
                (new LineSegmentsParallel3D(this, lineSegment)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<Point3D>> ParallelIntersections(LineSegment3D lineSegment)
        {
            return new ParallelIntersections<LineSegment3D, Point3D>
                (new LineSegmentsParallel3D(this, lineSegment)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<Point3D>> ParallelIntersections(ILineSegment3DExtension lineSegment)
        {
            // Converts any segment-like object to its 3D segment and reuses the LineSegment3D
            // overload.
            return ParallelIntersections(lineSegment.Get3DLineSegment());
        }
        
        public IToleranceBuilder<bool> IsContinuously(LineSegment3D otherSegment)
        {
            return new IsContinuously<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, otherSegment)).InitializeToleranceBuilder();
        }

        public LineRay3D Point1LineRay()
        {
            // The ray starts at Point1 and runs through Point2; Point2LineRay runs the other way.
            return LineRay3D.NewLineRay().StartPoint(Point1).EndPoint(Point2);
        }

        public LineRay3D Point2LineRay()
        {
            return LineRay3D.NewLineRay().StartPoint(Point2).EndPoint(Point1);
        }

        public static IPoint13DBuilder NewLineSegment()
        {
            // Sole public way to create a segment, because the constructor is internal.
            return new LineSegment3DBuilder();
        }
        public IToleranceBuilder<IEnumerable<LineSegment3D>> GetOverlappingParts(IEnumerable<LineSegment3D> lineSegment)
        {
            return new OverlappingPart<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public Point3D ClosestPoint(Point3D point)
        {
            return new ClosestPoint<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, point)).Calculate();
        }
        
        #region Interface Implementations

        public bool Equals(LineSegment3D other)
        {
            // Uses the default tolerance of EqualLineSegments; that check is separate from
            // EqualsIgnoreDirection, which is used when direction should not matter.
            return EqualLineSegments(other).ToleranceDefault();
        }
        
        public List<Point3D> GetEndPoints()
        {
            // The list holds the segment's own endpoint objects, not copies, so changing an item
            // changes the segment.
            return new List<Point3D>{Point1, Point2};
        }
        
        public Point3D GetDirection()
        {
            return GetVector().ConvertToUnitVector();
        }
        
        #endregion

        public override string ToString()
        {
            // Formats the segment as a C# constructor expression built from the two points' own
            // text.
            return $"new {nameof(LineSegment3D)}({Point1}, {Point2})";
        }

        public double DistanceToPoint(Point3D point)
        {
            if (point == null)
            {
                // A null point gives NaN instead of an exception.
                return double.NaN;
            }
            // Takes the first distance the context computes for the single given point.
            return new LineSegmentPoint3D(this, point).DistanceToPoints().First();
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> SplitLine(IEnumerable<Point3D> points)
        {
            return new SplitByPoints<LineSegment3D>(new LineSegmentPoint3D(this, points))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOverlapping(LineSegment3D lineSegment)
        {
            // Same IsContinuously operation as IsContinuously.
            return new IsContinuously<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, lineSegment))
                .InitializeToleranceBuilder();
        }
        
        public IToleranceBuilder<bool> IsOverlapping(IEnumerable<LineSegment3D> lineSegment)
        {
            return new IsAnyLineSegmentOverlapping<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this,lineSegment))
                .InitializeToleranceBuilder();
        }

        public double DistanceToLineSegment(LineSegment3D other)
        {
            return new DistanceToLineSegment<LineSegment3D, Point3D>(new LineSegmentsParallel3D(this, other))
                .Calculate();
        }
        
        public IToleranceBuilder<IEnumerable<LineSegment3D>> JoinWherePossible(IEnumerable<LineSegment3D> lineSegments)
        {
            // This segment goes first and the given segments follow, and the whole list is handed
            // to the join.
            var list = new List<LineSegment3D> {this};
            list.AddRange(lineSegments);
            return new JoinWherePossible3D(list).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment3D>> SplitInSmallSegments(IEnumerable<LineSegment3D> lineSegments)
        {
            return new SplitInSmallSegments<LineSegment3D, Point3D>(
                    new LineSegmentsParallel3D(this, lineSegments)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<double> IntersectionLength(LineSegment3D otherLineSegment)
        {
            return new IntersectingLength<LineSegment3D, Point3D>(
                new LineSegmentsParallel3D(this, otherLineSegment)).InitializeToleranceBuilder();
        }
    }
}
