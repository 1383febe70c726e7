/*
 * Extension methods that reduce collections of 3D line loads and point loads: summing force
 * resultants, summing moments about a point, filtering by load case, and rebuilding overlapping
 * line loads as adjacent pieces. Both JoinGlobal variants take loads by type (Force, then Moment),
 * by load case and by global x, y and z axis. They project each load onto the axis, cut the loaded
 * range at every segment boundary, and give each piece the summed values of the loads that cover
 * it, sampled at its ends. In the resultant and moment sums, only Force loads act through their
 * position; Moment loads are added as plain vectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Forces;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;

namespace WelveTia.ExtensionMethods.Load
{
    public static class LoadExtensionMethods
    {
        /// <summary>
        /// Only Force loads are summed, so Moment loads are ignored here. The sum builds up through
        /// Add on a default-constructed Point3D, which is what an empty input returns.
        /// </summary>
        public static Point3D GetResultant(this IEnumerable<ILineLoad3D> lineLoads)
        {
            Point3D resultant = new Point3D();
            foreach (ILineLoad3D item in lineLoads.Where(x => x.LoadType == LoadType.Force))
            {
                resultant.Add(item.GetResultantVector());
            }

            return resultant;
        }

        public static IEnumerable<T> GetLoadsInLoadCases<T>(this IEnumerable<T> lineLoads, Guid loadCase)
            where T : ILoadGeneric<T>
        {
            // Filtering is deferred, so the source is enumerated only when the result is.
            return lineLoads.Where(x => x.LoadCaseGuid == loadCase);
        }

        public static IEnumerable<T> GetLoadsInLoadCases<T>(this IEnumerable<T> lineLoads,
            IEnumerable<Guid> loadCases) where T : ILoadGeneric<T>
        {
            // The set makes each membership test constant-time and makes duplicate load case ids
            // harmless. It is built once, when the method is called, while the filtering itself
            // stays deferred.
            HashSet<Guid> loadCaseSet = new HashSet<Guid>(loadCases);
            return lineLoads.Where(x => loadCaseSet.Contains(x.LoadCaseGuid));
        }

        /// <summary>
        /// Gathers the output in a fixed order: all Force pieces before all Moment pieces, then by
        /// load case, then by x, y and z. A piece is kept only when at least one original load
        /// covers it entirely.
        /// </summary>
        public static List<ILineLoad3D> JoinGlobal(this IEnumerable<ILineLoad3D> lineLoads)
        {
            List<ILineLoad3D> loads = lineLoads.ToList();
            List<ILineLoad3D> result = new List<ILineLoad3D>();
            HashSet<Guid> loadCases = new HashSet<Guid>(loads.Select(x => x.LoadCaseGuid));
            List<LoadType> orders = new List<LoadType> { LoadType.Force, LoadType.Moment };
            List<Point3D> axis = new List<Point3D>
                { new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 1) };
            foreach (LoadType forceType in orders)
            {
                List<ILineLoad3D> typedLoads = loads.Where(x => x.LoadType == forceType).ToList();
                foreach (Guid loadCase in loadCases)
                {
                    // Loads for the current type and load case are filtered on every pass. The
                    // tolerance overload below avoids this with a dictionary.
                    List<ILineLoad3D> caseLoads = typedLoads.Where(x => x.LoadCaseGuid == loadCase).ToList();
                    foreach (Point3D direction in axis)
                    {
                        // Projecting onto the axis and dropping loads without a component there
                        // means a load tilted between axes adds a piece on each axis it has a
                        // component on.
                        List<ILineLoad3D> directionLoads = caseLoads
                            .Select(x => x.GetForceInDirection(direction))
                            .Where(x => x.AnyLoad()).ToList();

                        if (!directionLoads.Any()) continue;

                        List<LineSegment3D> lineSegmentDirections = directionLoads
                            .Select(x => x.Get3DLineSegment()).ToList();

                        // The first segment is split using every segment, with the default
                        // tolerance, so each resulting piece lies between two neighbouring
                        // boundaries of the whole set.
                        foreach (LineSegment3D segment in lineSegmentDirections.First()
                                     .SplitInSmallSegments(lineSegmentDirections).ToleranceDefault())
                        {
                            LineLoad3D newLoad = new LineLoad3D
                            {
                                Direction = direction,
                                LoadType = forceType,
                                LoadCaseGuid = loadCase,
                                Start = segment.Point1,
                                End = segment.Point2
                            };
                            foreach (ILineLoad3D oldLoad in directionLoads)
                            {
                                List<Point3D> intersections =
                                    oldLoad.GetParallelIntersections(newLoad, 6).ToList();
                                // Counts a load only if its parallel overlap with the piece is at
                                // least the piece length minus 0.001. For a piece of length 2.0,
                                // an overlap of 1.9995 passes because it is not below 1.999. An
                                // overlap of 1.5 is skipped as partial.
                                if (intersections.Count >= 2 &&
                                    !(intersections[0]
                                        .DistanceToPoint(intersections[1])
                                    < newLoad.GetLength() - Math.Pow(10, -3)))
                                {
                                    // Each covering load is sampled at the piece's own endpoints,
                                    // so a varying load keeps its local values at the cut points.
                                    newLoad.StartValue += oldLoad.GetLoadAtPoint(segment.Point1);
                                    newLoad.EndValue += oldLoad.GetLoadAtPoint(segment.Point2);
                                }
                            }

                            if (newLoad.AnyLoad())
                            {
                                result.Add(newLoad);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Merges and splits the loadcases to fit the tolerance
        /// 
        /// Will always merge the forces in the right direction
        /// </summary>
        public static List<ILineLoad3D> JoinGlobal(this IEnumerable<ILineLoad3D> lineLoads,
            double tolerance)
        {
            // Same scheme as the overload above, but all positions are 1D coordinates along one
            // reference line. Pieces come from a tolerance-aware split, and the loads are swept in
            // sorted order instead of intersecting every load with every piece.
            List<ILineLoad3D> loads = lineLoads.ToList();
            List<ILineLoad3D> result = new List<ILineLoad3D>();
            HashSet<Guid> loadCases = new HashSet<Guid>(loads.Select(x => x.LoadCaseGuid));
            List<LoadType> orders = new List<LoadType> { LoadType.Force, LoadType.Moment };
            List<Point3D> axis = new List<Point3D>
                { new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 1) };
            // Grouping once by (type, load case) lets each combination look up its loads directly.
            // Combinations with no loads are skipped at the TryGetValue below.
            Dictionary<(LoadType, Guid), List<ILineLoad3D>> allLoads = loads
                .GroupBy(x => new ValueTuple<LoadType, Guid>(x.LoadType, x.LoadCaseGuid))
                .ToDictionary(g => g.Key, g => g.ToList());
            foreach (LoadType loadType in orders)
            {
                foreach (Guid loadCase in loadCases)
                {
                    ValueTuple<LoadType, Guid> loadTuple =
                        new ValueTuple<LoadType, Guid>(loadType, loadCase);
                    if (!allLoads.TryGetValue(loadTuple, out List<ILineLoad3D> typedLoads))
                    {
                        continue;
                    }

                    foreach (Point3D direction in axis)
                    {
                        List<ILineLoad3D> directionLoads = typedLoads
                            .Select(x => x.GetForceInDirection(direction))
                            .Where(x => x.AnyLoad()).ToList();
                        if (!directionLoads.Any()) continue;
                        // The first projected load's direction is the reference. Any load pointing
                        // against it (negative dot product) is swapped next, so all 1D coordinates
                        // increase the same way.
                        Point3D axisDir =
                            directionLoads.First().Get3DLineSegment().Get3DLine()
                                .Direction;
                        foreach (ILineLoad3D directionLoad in directionLoads.Where(directionLoad =>
                                     directionLoad.Get3DLine()
                                         .GetDirection()
                                         .DotProduct(axisDir) < 0))
                        {
                            directionLoad.SwapLineSegmentDirection();
                        }

                        List<LineSegment3D> lineSegmentDirections = directionLoads
                            .Select(x => x.Get3DLineSegment()).ToList();
                        // Every segment is measured as a pair of coordinates along the first
                        // load's line. GetPointOnLine maps those coordinates back to 3D points for
                        // the new pieces.
                        Line3D lineSegment3DLine = directionLoads.First().Get3DLine();
                        List<LineSegment1D> ids = lineSegment3DLine
                            .Get1DLineSegment(lineSegmentDirections);

                        IEnumerable<LineSegment1D> lineSegments = ids.First()
                            .SplitInSmallSegments(ids).Tolerance(tolerance);

                        // Zip pairs segments and loads by position, which relies on
                        // Get1DLineSegment returning one segment per load in input order. Sorting
                        // by start, then end, lets the sweep stop at the first load that begins
                        // past a piece.
                        List<(LineSegment1D Segment, ILineLoad3D Distribution)>
                            sortedSegments = ids
                                .Zip(directionLoads,
                                    (Segment, Distribution) => (Segment, Distribution))
                                .OrderBy(pair => pair.Segment.Point1)
                                .ThenBy(pair => pair.Segment.Point2)
                                .ToList();
                        List<LineSegment1D> sortedIds =
                            sortedSegments.Select(pair => pair.Segment).ToList();

                        List<ILineLoad3D> sortedLoadCases = sortedSegments
                            .Select(pair => pair.Distribution).ToList();

                        // ind marks the first sorted load that may still reach the current piece.
                        // It only moves forward, so the sweep over all pieces stays close to
                        // linear when loads end in order.
                        int ind = 0;
                        foreach (LineSegment1D lineSegment in lineSegments)
                        {
                            LineLoad3D newLoad = new LineLoad3D
                            {
                                Direction = direction,
                                LoadType = loadType,
                                LoadCaseGuid = loadCase,
                                Start = lineSegment3DLine.GetPointOnLine(lineSegment.Point1),
                                End = lineSegment3DLine.GetPointOnLine(lineSegment.Point2)
                            };
                            // With tolerance 0.01 and the piece [2, 4], a load on [0, 2.005] is
                            // skipped because 2.005 < 2.01. A load starting at 3.995 ends the loop
                            // because 3.995 + 0.01 > 4. Every later load starts no earlier, so
                            // none of them can reach the piece either.
                            for (int i = ind; i < sortedLoadCases.Count; i++)
                            {
                                // A load that ends before this segment starts, or within tolerance
                                // of its start, only touches it. It is skipped, and the next
                                // segment's sweep begins past it once every earlier load has ended.
                                if (sortedIds[i].Point2 < lineSegment.Point1 + tolerance)
                                {
                                    if (i == ind) ind = i + 1;
                                    continue;
                                }

                                if (sortedIds[i].Point1 + tolerance > lineSegment.Point2)
                                {
                                    break;
                                }

                                ILineLoad3D oldLoad = sortedLoadCases[i];
                                // The load is sampled at the piece's 3D endpoints, which lie on
                                // the reference line, not at 1D coordinates.
                                newLoad.StartValue += oldLoad.GetLoadAtPoint(newLoad.Start);
                                newLoad.EndValue += oldLoad.GetLoadAtPoint(newLoad.End);
                            }

                            // Pieces where the summed values amount to no load, such as opposite
                            // loads cancelling, are left out.
                            if (newLoad.AnyLoad())
                            {
                                result.Add(newLoad);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A Force load adds its own moment about origo. A Moment load adds its resultant
        /// unchanged, because a pure moment does not depend on the reference point. Any other
        /// LoadType throws ArgumentOutOfRangeException.
        /// </summary>
        public static Point3D GetMomentAroundPoint(this IEnumerable<ILineLoad3D> lineLoads,
            Point3D origo)
        {
            Point3D moment = new Point3D();
            foreach (ILineLoad3D item in lineLoads)
            {
                switch (item.LoadType)
                {
                    case LoadType.Force: moment.Add(item.GetMomentAroundPoint(origo)); break;
                    case LoadType.Moment: moment.Add(item.GetResultantVector()); break;
                    default: throw new ArgumentOutOfRangeException();
                }
            }

            return moment;
        }

        /// <summary>
        /// Point-load counterpart of the line-load resultant: only Force loads are summed, and
        /// empty input returns a default-constructed Point3D.
        /// </summary>
        public static Point3D GetResultant(this IEnumerable<IPointLoad> pointLoads)
        {
            Point3D resultant = new Point3D();
            foreach (IPointLoad item in pointLoads.Where(x => x.LoadType == LoadType.Force))
            {
                resultant.Add(item.GetResultantVector());
            }

            return resultant;
        }

        /// <summary>
        /// Uses the same rule as the line-load version. Forces act through their point of
        /// application, moments are added directly, and any other type throws.
        /// </summary>
        public static Point3D GetMomentAroundPoint(this IEnumerable<IPointLoad> pointLoads,
            Point3D origo)
        {
            Point3D moment = new Point3D();
            foreach (IPointLoad item in pointLoads)
            {
                switch (item.LoadType)
                {
                    case LoadType.Force: moment.Add(item.GetMomentAroundPoint(origo)); break;
                    case LoadType.Moment: moment.Add(item.GetResultantVector()); break;
                    default: throw new ArgumentOutOfRangeException();
                }
            }

            return moment;
        }
    }
}
