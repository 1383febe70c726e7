/*
 * Combines 2D line loads lying on the same line into loads over the pieces between their
 * endpoints. Loads are grouped by the line they lie on, and each line is cut at every load's start
 * and end point. For each piece, the values of all loads covering it are added at its two ends.
 * Pieces whose absolute resultant is 0.1 or less are dropped, and every merged load gets
 * Guid.Empty as its element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry;
using Domain.Rotation2D.Loads.Line;
using Domain.Settings;

namespace WelveTia.Services.Loads.Join
{
    public class LoadMerge2D
    {
        public IEnumerable<LoadParallelToLine2D> MergeLoadsParallelToLine(IEnumerable<ILineSegment2DLoad2D> loads)
        {
            var joined = new List<LoadParallelToLine2D>();

            var lines = loads.ToList();

            foreach (Line2D line in lines.GetUniqueLines())
            {
                // Each line is handled on its own; only the loads GetOnLine returns for it are cut
                // and summed.
                var linesOnLine = lines.GetOnLine(line).ToList();

                foreach (LineSegment2D lineSegment2D in GetLineSegments(linesOnLine))
                {
                    var load = JoinParallelToLineLoadsOnLineSegment(lineSegment2D, linesOnLine);

                    // 0.1 is a fixed limit on the absolute resultant, independent of the decimal
                    // settings.
                    if (load != null && 0.1 < load.LoadSegment.GetResultantAbsolute())
                    {
                        joined.Add(load);
                    }
                }
            }

            return joined;
        }

        public IEnumerable<NormalLineLoad2D> MergeLineLoads(IEnumerable<ILineSegment2DLoad2D> loads)
        {
            var joined = new List<NormalLineLoad2D>();

            // Loads whose load segment starts and ends at the same point, to 3 decimals, are
            // removed before grouping.
            var lines = loads.Where(load2D => !load2D.LoadSegment.GetStartPoint().Equals(load2D.LoadSegment.GetEndPoint(), 3)).ToList();

            foreach (Line2D line in lines.GetUniqueLines())
            {
                var linesOnLine = lines.GetOnLine(line).ToList();

                foreach (LineSegment2D lineSegment2D in GetLineSegments(linesOnLine))
                {
                    var load = JoinNormalLoadsOnLineSegment(lineSegment2D, linesOnLine);

                    if (load != null && 0.1 < load.LoadSegment.GetResultantAbsolute())
                    {
                        joined.Add(load);
                    }
                }
            }
            return joined;
        }

        private static LoadParallelToLine2D JoinParallelToLineLoadsOnLineSegment(LineSegment2D lineSegment2D, IReadOnlyCollection<ILineSegment2DLoad2D> loads)
        {
            if (loads == null || loads.Count < 1)
            {
                return null;
            }

            double distributionLoadStart = 0;
            double distributionLoadEnd = 0;

            foreach (ILineSegment2DLoad2D load in loads)
            {
                var intersections = load.GetParallelIntersections(lineSegment2D);
                // Only loads that meet the piece at two points add to it; a load lying beside the
                // piece adds nothing.
                if (intersections.Count == 2)
                {
                    distributionLoadStart += load.LoadSegment.GetLoadAtPoint(intersections[0], 6);
                    distributionLoadEnd += load.LoadSegment.GetLoadAtPoint(intersections[1], 6);
                }
            }

            // The piece's summed end values become the new load's start and end values, and the
            // element Guid is set to Guid.Empty.
            var load2D = new LoadParallelToLine2D(IoC.Get<IDecimalSettings>(), lineSegment2D.Point1, lineSegment2D.Point2, distributionLoadStart, distributionLoadEnd, Guid.Empty);

            return load2D;
        }

        private static NormalLineLoad2D JoinNormalLoadsOnLineSegment(LineSegment2D lineSegment2D, IReadOnlyCollection<ILineSegment2DLoad2D> loads)
        {
            if (loads == null || loads.Count < 1)
            {
                return null;
            }

            double distributionLoadStart = 0;
            double distributionLoadEnd = 0;

            foreach (ILineSegment2DLoad2D load in loads)
            {
                var intersections = load.GetParallelIntersections(lineSegment2D);
                // Same summing as for parallel loads: each covering load adds its value, read with
                // the argument 6, at both ends of the piece.
                if (intersections.Count == 2)
                {
                    distributionLoadStart += load.LoadSegment.GetLoadAtPoint(intersections[0], 6);
                    distributionLoadEnd += load.LoadSegment.GetLoadAtPoint(intersections[1], 6);
                }
            }

            var load2D = new NormalLineLoad2D(IoC.Get<IDecimalSettings>(), lineSegment2D.Point1, lineSegment2D.Point2, distributionLoadStart, distributionLoadEnd, Guid.Empty);

            return load2D;
        }

        /// <summary>
        /// Cut points are the rounded start and end points of each load's Location, deduplicated by
        /// Point2DComparer. For example, loads over x 0–4 and 2–6 give points 0, 2, 4 and 6, and
        /// pieces 0–2, 2–4 and 4–6; only on 2–4 do both loads add.
        /// </summary>
        private static IEnumerable<LineSegment2D> GetLineSegments(IEnumerable<ILineSegment2DLoad2D> loads)
        {
            var points = new HashSet<Point2D>(new Point2DComparer());

            foreach (ILineSegment2DLoad2D load in loads)
            {
                // Rounding to 10 decimals lets endpoints that differ only by floating-point noise
                // count as one cut point.
                points.Add(load.Location.GetStartPoint().DeepCopy().Round(10));
                points.Add(load.Location.GetEndPoint().DeepCopy().Round(10));
            }

            // Sorting by X then Y orders the points along the line; Y decides only for a vertical
            // line, where the X values match.
            List<Point2D> orderedPoints = points.OrderBy(x => x.X).ThenBy(x => x.Y).ToList();

            var lineSegments = new List<LineSegment2D>();

            // n distinct points give n−1 consecutive pieces, and a single point gives none.
            for (int i = 0; i < orderedPoints.Count - 1; i++)
            {
                lineSegments.Add(LineSegment2D.NewLineSegment().Point1(orderedPoints[i]).Point2(orderedPoints[i + 1]));
            }

            return lineSegments;
        }
    }
}
