/*
 * Models a signed interval on a number line, running from Point1 to Point2, with the order of the
 * two endpoints kept as its direction. Most queries (merge, split, overlap, join, removal,
 * equality) wrap this segment and its arguments in a LineSegmentsParallel1D context. They then
 * hand that context to a generic calculator whose tolerance builder the caller evaluates. Add,
 * Subtract, Round, Scale and SwitchDirection change the endpoints in place and return this
 * instance for chaining. Projection methods map the two scalars onto a 2D or 3D line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Implementations;
using Common.Interfaces;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.LineSegment1D;
using Common.Geometry.Common;
using Common.Geometry.Intersection;
using Common.Geometry.LineSegmentOperations;
using Common.Interfaces.Geometry;
using static Common.ExtensionMethods.ExtensionMethods;

namespace Common.Geometry
{
    using Math = System.Math;
    public class LineSegment1D : ILineSegment<LineSegment1D, double>, IDirection<double>
    {
        public double Point1 { get; private set; }
        public double Point2 { get; private set; }

        internal LineSegment1D(double point1, double point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        public LineSegment1D Add(double point)
        {
            // Both ends move by the same amount, so length and direction are kept. For example,
            // (1,3) plus 2 gives (3,5).
            Point1 += point;
            Point2 += point;
            return this;
        }

        public LineSegment1D Subtract(double point)
        {
            // Subtracting is adding the negated value: (3,5) minus 2 gives (1,3).
            return Add(-point);
        }

        public LineSegment1D Round(int decimals)
        {
            Point1 = Point1.Round(decimals);
            Point2 = Point2.Round(decimals);
            return this;
        }

        /// <summary>
        /// A negative factor reverses the direction. For example, (1,3) scaled by -2 gives (-2,-6).
        /// </summary>
        public LineSegment1D Scale(double scaleValue)
        {
            Point1 *= scaleValue;
            Point2 *= scaleValue;
            return this;
        }

        public IToleranceBuilder<double> IntersectionLength(LineSegment1D otherLineSegment)
        {
            return
                new IntersectingLength<LineSegment1D, double>(new LineSegmentsParallel1D(this, otherLineSegment))
                    .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsContinuously(LineSegment1D lineSegment)
        {
            return new IsContinuously<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOnSegment(double point)
        {
            return
                new IsOnSegment<LineSegment1D>(new LineSegmentPoint1D(this, point)).InitializeToleranceBuilder();
        }

        public bool Equals(LineSegment1D other)
        {
            // Uses the default tolerance and takes direction into account, so (1,3) and (3,1) are
            // not equal here. EqualsIgnoreDirection treats them as equal.
            return EqualLineSegments(other).ToleranceDefault();
        }

        public IToleranceBuilder<bool> EqualLineSegments(LineSegment1D lineSegment)
        {
            return new Equals<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> EqualsIgnoreDirection(LineSegment1D lineSegment)
        {
            return
                new EqualsIgnoreDirection<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                    .InitializeToleranceBuilder();
        }

        public double GetVector()
        {
            // Signed: negative when the segment runs downward, so (5,2) gives -3.
            return Point2 - Point1;
        }

        public double GetLength()
        {
            return Math.Abs(GetVector());
        }

        public IToleranceBuilder<bool> IsEndPoint(double point)
        {
            return new IsEndPoint<LineSegment1D>(new LineSegmentPoint1D(this, point))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment1D>> JoinWherePossible(
            IEnumerable<LineSegment1D> lineSegments)
        {
            return new JoinWherePossible<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegments))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment1D>> SplitInSmallSegments(
            IEnumerable<LineSegment1D> lineSegments)
        {
            return
                new SplitInSmallSegments<LineSegment1D, double>(new LineSegmentsParallel1D(this,
                    lineSegments)).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment1D>> RemoveFromThis(LineSegment1D lineSegment)
        {
            return new RemoveFromThis<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment1D>> RemoveFromThis(IEnumerable<LineSegment1D> lineSegments)
        {
            return
                new RemoveMultipleFromThis<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegments))
                    .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<LineSegment1D> Merge(LineSegment1D lineSegment)
        {
            return new Merge<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        /// <summary>
        /// Builds the same calculator as IsParallelIntersecting.
        /// </summary>
        public IToleranceBuilder<bool> CanMerge(LineSegment1D lineSegment)
        {
            return new IsParallelIntersecting<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<LineSegment1D> Merge(IEnumerable<LineSegment1D> lineSegments)
        {
            return
                new MergeMultiple<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegments))
                    .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment1D>> Split(IEnumerable<LineSegment1D> lineSegments)
        {
            return new Split<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegments))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment1D>> Continuously(IEnumerable<LineSegment1D> lineSegments)
        {
            return new Continuously<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegments))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsParallelIntersecting(LineSegment1D lineSegment)
        {
            return new IsParallelIntersecting<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<double>> ParallelIntersections(LineSegment1D lineSegment)
        {
            return new ParallelIntersections<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }
        
        public double DistanceToPoint(double point)
        {
            // Takes the first distance the point context yields for this single point.
            return new LineSegmentPoint1D(this, point).DistanceToPoints().First();
        }
        
        public IToleranceBuilder<IEnumerable<LineSegment1D>> SplitLine(IEnumerable<double> points)
        {
            return new SplitByPoints<LineSegment1D>(new LineSegmentPoint1D(this, points))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOverlapping(LineSegment1D lineSegment)
        {
            return new IsLineSegmentOverlapping<LineSegment1D, double>(
                    new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> IsOverlapping(IEnumerable<LineSegment1D> lineSegment)
        {
            return new IsAnyLineSegmentOverlapping<LineSegment1D, double>(
                    new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<LineSegment1D>> GetOverlappingParts(IEnumerable<LineSegment1D> lineSegment)
        {
            return new OverlappingPart<LineSegment1D, double>(
                    new LineSegmentsParallel1D(this, lineSegment))
                .InitializeToleranceBuilder();
        }

        public double ClosestPoint(double point)
        {
            return new ClosestPoint<LineSegment1D, double>(new LineSegmentsParallel1D(this, point)).Calculate();
        }

        public double DistanceToLineSegment(LineSegment1D other)
        {
            return new DistanceToLineSegment<LineSegment1D, double>(new LineSegmentsParallel1D(this, other)).Calculate();
        }

        public List<double> PointFromScalars(IEnumerable<double> scalarPoints)
        {
            // The context is built from this segment and the scalar 0d, and the scalars to convert
            // are passed separately.
            return new PointFromScalars<LineSegment1D, double>(new LineSegmentsParallel1D(this, 0d), scalarPoints).Calculate();
        }
        
        public LineSegment1D LineSegmentTo1D(LineSegment1D lineSegment)
        {
            return new LineSegmentTo1D<LineSegment1D, double>(new LineSegmentsParallel1D(this, lineSegment)).Calculate();
        }

        public List<double> GetEndPoints()
        {
            return new List<double>{Point1, Point2};
        }

        public LineSegment1D DeepCopy()
        {
            return NewLineSegment().Point1(Point1).Point2(Point2);
        }

        /// <summary>
        /// Both fields are doubles, so the copy is fully independent of the original.
        /// </summary>
        public LineSegment1D ShallowCopy()
        {
            return (LineSegment1D) MemberwiseClone();
        }

        public LineSegment1D SwitchDirection()
        {
            // Swaps the endpoints through a temporary. Length and centre stay the same while the
            // sign of GetVector flips.
            double temp = Point2;
            Point2 = Point1;
            Point1 = temp;
            return this;
        }

        public bool IsPositiveDirection()
        {
            // The comparison is strict, so a zero-length segment counts as not positive.
            return Point1 < Point2;
        }

        public double Max()
        {
            return Math.Max(Point1, Point2);
        }

        public double Min()
        {
            return Math.Min(Point1, Point2);
        }
        
        public LineSegment2D ProjectScalarsOnLine(Line2D line)
        {
            // Each endpoint is passed as a scalar to the line's GetPointOnLine, which keeps the
            // segment's direction along the line.
            Point2D point12D = line.GetPointOnLine(Point1);
            Point2D point22D = line.GetPointOnLine(Point2);
            return LineSegment2D.NewLineSegment().Point1(point12D).Point2(point22D);
        }
        
        public LineSegment3D ProjectScalarsOnLine(Line3D line)
        {
            return LineSegment3D.NewLineSegment().Point1(line.GetPointOnLine(Point1))
                .Point2(line.GetPointOnLine(Point2)); 
        }

        public double GetCenter()
        {
            // For example, (1,3) has centre 2; the order of the ends does not matter.
            return (Point1 + Point2) / 2;
        }

        public double GetDirection()
        {
            // Gives +1 or -1 for a non-empty segment, for example (5,2) gives -3/3 = -1. When
            // Point1 equals Point2 it is 0/0, which is NaN.
            return (GetVector() / GetLength());
        }

        public static IPoint1Builder NewLineSegment()
        {
            return new LineSegmentBuilder();
        }
    }
}
