/*
 * Finds the crossing point of two two-dimensional line segments within a tolerance, or null when
 * they do not cross. Tolerance calls go through a ToleranceBuilder built over this object. The
 * parallel options instead create LineSegments2DParallelIntersection, which returns a list, with
 * the only-parallel flag false or true.
 */
using System;
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments2DIntersection : ILineSegmentToleranceBuilder<Point2D, IList<Point2D>>,
        ICalculate<Point2D>
    {
        private readonly LineSegment2D lineSegment1;
        private readonly LineSegment2D lineSegment2;

        internal LineSegments2DIntersection(LineSegment2D lineSegment1, LineSegment2D lineSegment2)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
        }

        public IToleranceBuilder<IList<Point2D>> IncludeParallelIntersections()
        {
            return new LineSegments2DParallelIntersection(lineSegment1, lineSegment2, false)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IList<Point2D>> OnlyParallelIntersections()
        {
            return new LineSegments2DParallelIntersection(lineSegment1, lineSegment2, true)
                .InitializeToleranceBuilder();
        }


        public IToleranceBuilder<Point2D> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<Point2D>(this);
        }

        public Point2D Calculate(double tolerance)
        {
            // A lineSegment2 whose two points coincide within tolerance yields null before its
            // line is built.
            if (lineSegment2.Point1.Equals(lineSegment2.Point2, tolerance)) return null;
            // lineSegment1 is intersected with lineSegment2's unbounded line, so the result is
            // then checked against lineSegment2's own extent, and a crossing past lineSegment2's
            // end is dropped.
            var intersection = lineSegment1.GetIntersection(lineSegment2.GetLine()).Tolerance(tolerance);
            if (intersection == null) return null;
            if (!lineSegment2.IsOnSegment(intersection).Tolerance(tolerance)) return null;
            return intersection;
        }

        public Point2D ToleranceDefault()
        {
            return InitializeToleranceBuilder().ToleranceDefault();
        }

        public Point2D Tolerance(int decimalTolerance)
        {
            return InitializeToleranceBuilder().Tolerance(decimalTolerance);
        }

        public Point2D Tolerance(double tolerance)
        {
            return InitializeToleranceBuilder().Tolerance(tolerance);
        }
    }
}
