using System;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.Rotation2D.Loads.Line;


namespace WelveTia.ExtensionMethods.Load
{
    public static class LineLoad2DExtensions
    {
        /// <summary>
        /// Returns the maximum loadvalue of lines that lies on the linesegment(has intersections with the linesegment
        /// </summary>
        /// <param name="loads">The list of loads</param>
        /// <param name="lineSegment2DSegment">The linesegment</param>
        /// <typeparam name="T">Type that inherits it's interface from ILineSegment2DLoad2D</typeparam>
        /// <returns>maximum loadvalue of lines that lies on the linesegment(has intersections with the linesegment</returns>
        public static double MaximumLoadOnLineSegment<T>(this System.Collections.Generic.IEnumerable<T> loads,
                                                         LineSegment2D lineSegment2DSegment)
                                                         where T : ILineSegment2DLoad2D
        {
            Line2D line = lineSegment2DSegment.GetLine();
            // Starts at 0, so the result is never negative: with loads of -5 and -2 on the
            // segment, the result is 0.
            double maxLoad = 0;
            foreach (T load in loads
                               .Where(x => line.Equals(x.Location.GetLine()).ToleranceDefault()))
            {
                var parallelIntersections = load.GetParallelIntersections(lineSegment2DSegment);

                if (parallelIntersections.Any())
                {
                    // The inner Concat and the outer Math.Max both keep the running maximum; for
                    // example, with sampled loads 3 and 7 and a running maximum of 5, the new
                    // maximum is 7.
                    maxLoad = Math.Max(parallelIntersections.Select(parallelIntersection => load.LoadSegment
                                                                                                 .GetLoadAtPoint(
                                                                                                     parallelIntersection, 2))
                                                            .Concat(new[] { maxLoad }).Max(), maxLoad);
                }
            }

            return maxLoad;
        }

        /// <summary>
        /// Returns the minimum loadvalue of lines that lies on the linesegment(has intersections with the linesegment
        /// </summary>
        /// <param name="loads">The list of loads</param>
        /// <param name="lineSegment2DSegment">The linesegment</param>
        /// <typeparam name="T">Type that inherits it's interface from ILineSegment2DLoad2D</typeparam>
        /// <returns>minimum loadvalue of lines that lies on the linesegment(has intersections with the linesegment</returns>
        public static double MinimumLoadOnLineSegment<T>(this System.Collections.Generic.IEnumerable<T> loads,
                                                         LineSegment2D lineSegment2DSegment)
                                                         where T : ILineSegment2DLoad2D
        {
            Line2D line = lineSegment2DSegment.GetLine();
            // Null until a load overlaps the segment, so a true minimum can be found even when
            // every value is above zero.
            double? minLoad = null;
            foreach (T load in loads
                               .Where(x => line.Equals(x.Location.GetLine()).ToleranceDefault()))
            {
                var parallelIntersections = load.GetParallelIntersections(lineSegment2DSegment);

                if (parallelIntersections.Any())
                {
                    // Loads are sampled only at the overlap points. For a load that goes from 2 to
                    // 6 across an overlap whose ends give 4 and 6, the minimum for that segment is
                    // 4.
                    double segmentMinimum = parallelIntersections.Select(parallelIntersection => load.LoadSegment
                                                                                                     .GetLoadAtPoint(
                                                                                                         parallelIntersection, 2))
                                                                 .Min();
                    minLoad = minLoad.HasValue ? Math.Min(minLoad.Value, segmentMinimum) : segmentMinimum;
                }
            }

            // Returns 0 when nothing overlaps, which cannot be told apart from a real minimum of
            // 0.
            return minLoad ?? 0;
        }
    }
}
