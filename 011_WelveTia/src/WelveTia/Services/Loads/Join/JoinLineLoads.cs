/*
 * Merges line loads that act on the same element, are of the same kind (force or moment), point
 * along parallel directions and lie on the same line into one load for each stretch of that line.
 * Join splits the input by element and by type. JoinLineLoadsSameDirection then groups by
 * direction and JoinLineLoadsSameLine groups by line. JoinSpecificLoads cuts the line at the
 * group's distinct points and sums every load that covers each piece. Loads with a zero direction,
 * and loads whose type is neither Force nor Moment, are not returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.DataTransferObject.Enums;

namespace WelveTia.Services.Loads.Join
{
    public class JoinLineLoads
    {
        /// <summary>
        /// Decimal places used for the segment end points, for SelectPart and for the 0.001 length
        /// check in JoinLoadsOnLineSegment.
        /// </summary>
        private const int DecimalTolerance = 3;

        /// <summary>
        /// Decimal places used when deciding whether two directions are parallel.
        /// </summary>
        private const int DirectionDecimalTolerance = 4;

        /// <summary>
        /// Decimal places used when deciding whether loads lie on the same line.
        /// </summary>
        private const int LineDecimalTolerance = 5;

        public IEnumerable<ILineLoad3D> Join(IEnumerable<ILineLoad3D> loads)
        {
            var joinedLoads = new List<ILineLoad3D>();
            // A zero direction cannot be grouped by parallelism, so such loads are left out of the
            // result entirely.
            List<ILineLoad3D> linesWithDirection =
                loads.Where(x => !x.GetDirection().IsZero()).ToList();

            foreach (var elementGuid in linesWithDirection.Select(x => x.AssignedToElementGuid).Distinct())
            {
                List<ILineLoad3D> potentialJoinLoads =
                    linesWithDirection.Where(x => x.AssignedToElementGuid == elementGuid)
                        .ToList();

                // Forces and moments are joined separately, so a force and a moment on the same
                // line are never summed.
                joinedLoads.AddRange(JoinLineLoadsSameDirection(potentialJoinLoads.Where(x => x.LoadType == LoadType.Force).ToList()));
                joinedLoads.AddRange(JoinLineLoadsSameDirection(potentialJoinLoads.Where(x => x.LoadType == LoadType.Moment).ToList()));
            }


            return joinedLoads;
        }

        private static IEnumerable<ILineLoad3D> JoinLineLoadsSameDirection(IList<ILineLoad3D> loads)
        {
            // With fewer than two loads there is nothing to merge, so a single load is returned as
            // it is, neither split into segments nor dropped for a small value.
            if (loads.Count < 2)
            {
                return loads;
            }

            List<ILineLoad3D> joinedLoads = new List<ILineLoad3D>();
            foreach (Point3D uniqueDirection in GetUniqueDirections(loads))
            {
                var loadsWithUniqueDirection = loads.Where(x => x.Direction.IsParallel(uniqueDirection, DirectionDecimalTolerance)).ToList();
                // Removing the matched loads means that a load parallel, within tolerance, to two
                // representatives is merged only under the first one.
                loads.RemoveEquatables(loadsWithUniqueDirection);
                joinedLoads.AddRange(JoinLineLoadsSameLine(loadsWithUniqueDirection));
            }

            return joinedLoads;
        }

        private static IEnumerable<ILineLoad3D> JoinLineLoadsSameLine(IList<ILineLoad3D> loads)
        {
            if (loads.Count < 2)
            {
                return loads;
            }
            List<ILineLoad3D> joinedLoads = new List<ILineLoad3D>();
            foreach (var uniqueLine in loads.GetUniqueLines(LineDecimalTolerance))
            {
                List<ILineLoad3D> loadsOnLine = loads.GetOnLine(uniqueLine, LineDecimalTolerance).ToList();
                // As with directions, each load is taken by the first line it lies on and is not
                // counted again under a later line.
                loads.RemoveEquatables(loadsOnLine);
                joinedLoads.AddRange(JoinSpecificLoads(uniqueLine, loadsOnLine));
            }

            return joinedLoads;
        }

        private static IEnumerable<ILineLoad3D> JoinSpecificLoads(Line3D line, IReadOnlyCollection<ILineLoad3D> loads)
        {
            // Only results where some end value exceeds 0.01 in magnitude are kept; for example,
            // +3 and an opposite 3 on one segment sum to 0 and the segment disappears. The null
            // from an empty group is removed here as well.
            return loads.GetLineSegmentsBetweenUniquePoints(line, DecimalTolerance).Select(lineSegment3D => JoinLoadsOnLineSegment(lineSegment3D, loads))
                .Where(lineLoad3D => lineLoad3D != null)
                .Where(newLineLoad => Math.Abs(newLineLoad.StartValue) > Math.Pow(10, -2) || Math.Abs(newLineLoad.EndValue) > Math.Pow(10, -2)).ToList();
        }

        private static ILineLoad3D JoinLoadsOnLineSegment(LineSegment3D lineSegment3D, IReadOnlyCollection<ILineLoad3D> loads)
        {
            if (loads == null || loads.Count < 1)
            {
                return null;
            }

            Line3D line = lineSegment3D.Get3DLine();
            LineLoad3D newLineLoad = new LineLoad3D
            {
                Start = lineSegment3D.Point1,
                End = lineSegment3D.Point2,
                AssignedToElementGuid = loads.First().AssignedToElementGuid,
                LoadType = loads.First().LoadType
            };

            bool setLineLoadDirection = false;
            // SelectPart runs on a deep copy, so the caller's loads are left as they were.
            foreach (var lineLoad in loads.Select(x => x.DeepCopy().SelectPart(lineSegment3D, DecimalTolerance)))
            {
                var start = line.NearestPointOnLine(lineLoad.Start);
                var end = line.NearestPointOnLine(lineLoad.End);

                // Only loads whose projected part matches the segment length within 0.001
                // contribute; for a segment of length 2, a part that projects to length 1.5 is
                // skipped.
                if (Math.Abs(start.LengthToPoint(end) - newLineLoad.GetLength()) - Math.Pow(10, -DecimalTolerance) > 0)
                {
                    continue;
                }

                // A part is also skipped when it and the segment share fewer than two intersection
                // points at 6 decimals.
                if (lineSegment3D.GetParallelIntersections(
                        LineSegment3D.NewLineSegment().Point1(start).Point2(end), 6).Count < 2)
                {
                    continue;
                }

                // The first contributing load fixes the merged direction, and every later load is
                // added with a sign relative to it.
                if (!setLineLoadDirection)
                {
                    newLineLoad.Direction = lineLoad.Direction.DeepCopy();
                }

                int multiplier = 1;
                // A direction pointing against the first one (negative dot product) is opposite
                // here, which relies on the group having been filtered to parallel directions.
                // For example, +3 and an opposite 2 sum to 1.
                if (newLineLoad.Direction.DotProduct(lineLoad.Direction) < 0)
                {
                    multiplier *= -1;
                }

                setLineLoadDirection = true;

                // Values are summed separately at the segment's start and at its end, each taken
                // from the load's value nearest that point.
                newLineLoad.StartValue += lineLoad.GetLoadClosestToPoint(newLineLoad.Start) * multiplier;
                newLineLoad.EndValue += lineLoad.GetLoadClosestToPoint(newLineLoad.End) * multiplier;
            }
            return newLineLoad;
        }

        private static IEnumerable<Point3D> GetUniqueDirections(IEnumerable<ILineLoad3D> loads)
        {
            // The first direction seen in each parallel group, in input order, becomes that
            // group's representative.
            List<Point3D> uniqueDirections = new List<Point3D>();
            foreach (var load in loads)
            {
                if (uniqueDirections.Any(x => x.IsParallel(load.Direction, DirectionDecimalTolerance)))
                {
                    continue;
                }

                uniqueDirections.Add(load.Direction);
            }

            return uniqueDirections;
        }

    }
}
