/*
 * Combines, filters and positions line distributions of force and moment results along element
 * edges. DimensionResultFromList merges several results into one by passing every segment through
 * NewForceDistribution, which moves it by a per-result offset and can mirror it.
 * RemoveSmallDimensionResult and RemoveDimensionResultWithNoLength each build a new result that
 * keeps only the segments passing a threshold. GetX and GetNewX give the signed position of
 * another edge's endpoint along an edge in global coordinates, and HasEdgeInSameLine and
 * IsOtherEdgeInElement use them to test whether edges of two different elements lie on one line
 * and overlap. All members are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using MoreLinq;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class DivideDimensionResult
    {
        /// <summary>
        /// Builds one result covering all inputs, where input i is placed at offsets[i] along the
        /// combined length; offsets must have at least as many entries as dimensionResults, or the
        /// list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public static IDimensionResult DimensionResultFromList(List<IDimensionResult> dimensionResults, List<double> offsets, bool oppositeDirection)
        {
            // An empty input yields null instead of an empty result, so callers must handle null.
            if (dimensionResults.Count == 0)
            {
                return null;
            }
            // Element, line, axis and load combination are taken from the first input only. Length
            // is the farthest end reached, for example offsets 0 and 3 with lengths 4 and 2 give
            // max(0+4, 3+2) = 5.
            var dimensionResult = new DimensionResult()
            {
                ElementGuid = dimensionResults[0].ElementGuid,
                LineIndex = dimensionResults[0].LineIndex,
                MovingLocal = dimensionResults[0].MovingLocal,
                LoadCombinationGuid = dimensionResults[0].LoadCombinationGuid,
                Length = dimensionResults.Select((x,i)=> offsets[i] + x.Length).Max()
            };

            for (var i = 0; i < dimensionResults.Count; i++)
            {
                var result = dimensionResults[i];
                var offset = offsets[i];
                // The six loops below treat each force and moment component the same way,
                // appending segments in input order without sorting or merging overlaps; mirroring
                // uses the length of the input the segment came from, not the combined length.
                foreach (var forceDistribution in result.ForceDistribution.X)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, offset, result.Length, oppositeDirection);
                    dimensionResult.ForceDistribution.X.Add(newForceDistribution);
                }
                foreach (var forceDistribution in result.ForceDistribution.Y)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, offset, result.Length, oppositeDirection);
                    dimensionResult.ForceDistribution.Y.Add(newForceDistribution);
                }
                foreach (var forceDistribution in result.ForceDistribution.Z)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, offset, result.Length, oppositeDirection);
                    dimensionResult.ForceDistribution.Z.Add(newForceDistribution);
                }
                foreach (var forceDistribution in result.MomentDistribution.X)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, offset, result.Length, oppositeDirection);
                    dimensionResult.MomentDistribution.X.Add(newForceDistribution);
                }
                foreach (var forceDistribution in result.MomentDistribution.Y)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, offset, result.Length, oppositeDirection);
                    dimensionResult.MomentDistribution.Y.Add(newForceDistribution);
                }
                foreach (var forceDistribution in result.MomentDistribution.Z)
                {
                    var newForceDistribution = NewForceDistribution(forceDistribution, offset, result.Length, oppositeDirection);
                    dimensionResult.MomentDistribution.Z.Add(newForceDistribution);
                }
            }
            return dimensionResult;
        }

        /// <summary>
        /// Returns a new result that drops segments which are negligible compared with the largest
        /// value of their own component, so each of the six components is judged against its own
        /// maximum.
        /// </summary>
        public static IDimensionResult RemoveSmallDimensionResult(IDimensionResult dimensionResult)
        {
            if (dimensionResult == null)
            {
                return null;
            }

            var newDimensionResult = new DimensionResult()
            {
                ElementGuid = dimensionResult.ElementGuid,
                LineIndex = dimensionResult.LineIndex,
                MovingLocal = dimensionResult.MovingLocal,
                LoadCombinationGuid = dimensionResult.LoadCombinationGuid,
                Length = dimensionResult.Length
            };

            // Maxima start at zero, so an empty component list leaves its maximum at 0.
            var maxForceX = 0.0;
            var maxForceY = 0.0;
            var maxForceZ = 0.0;
            var maxMomentX = 0.0;
            var maxMomentY = 0.0;
            var maxMomentZ = 0.0;
            //Get max values
            foreach (var forceDistribution in dimensionResult.ForceDistribution.X)
            {
                maxForceX = Math.Max(maxForceX, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Y)
            {
                maxForceY = Math.Max(maxForceY, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Z)
            {
                maxForceZ = Math.Max(maxForceZ, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.X)
            {
                maxMomentX = Math.Max(maxMomentX, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Y)
            {
                maxMomentY = Math.Max(maxMomentY, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Z)
            {
                maxMomentZ = Math.Max(maxMomentZ, Math.Max(Math.Abs(forceDistribution.y1), Math.Abs(forceDistribution.y2)));
            }

            // A segment is kept if either end value exceeds 0.2% of the component maximum, or if
            // the magnitude of GetResultant exceeds 0.010. With a maximum of 500 the limit is 1.0,
            // so y1 = 0.5 and y2 = 0.8 are dropped unless the resultant is large enough. When the
            // maximum is 0 the strict comparison drops all-zero segments. Kept segments are the
            // same objects as in the input, not copies.
            foreach (var forceDistribution in dimensionResult.ForceDistribution.X)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxForceX || Math.Abs(forceDistribution.y2) > 0.002 * maxForceX || Math.Abs(forceDistribution.GetResultant()) > 0.010)
                {
                    newDimensionResult.ForceDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Y)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxForceY || Math.Abs(forceDistribution.y2) > 0.002 * maxForceY || Math.Abs(forceDistribution.GetResultant()) > 0.010)
                {
                    newDimensionResult.ForceDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Z)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxForceZ || Math.Abs(forceDistribution.y2) > 0.002 * maxForceZ || Math.Abs(forceDistribution.GetResultant()) > 0.010)
                {
                   newDimensionResult.ForceDistribution.Z.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.X)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxMomentX || Math.Abs(forceDistribution.y2) > 0.002 * maxMomentX || Math.Abs(forceDistribution.GetResultant()) > 0.010)
                {
                    newDimensionResult.MomentDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Y)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxMomentY || Math.Abs(forceDistribution.y2) > 0.002 * maxMomentY || Math.Abs(forceDistribution.GetResultant()) > 0.010)
                {
                    newDimensionResult.MomentDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Z)
            {
                if (Math.Abs(forceDistribution.y1) > 0.002 * maxMomentZ || Math.Abs(forceDistribution.y2) > 0.002 * maxMomentZ || Math.Abs(forceDistribution.GetResultant()) > 0.010)
                {
                    newDimensionResult.MomentDistribution.Z.Add(forceDistribution);
                }
            }
            return newDimensionResult;
        }
        /// <summary>
        /// Returns a new result without segments whose span |x2 - x1| is 0.001 or less; reversed
        /// segments are judged by their absolute span.
        /// </summary>
        public static IDimensionResult RemoveDimensionResultWithNoLength(IDimensionResult dimensionResult)
        {
            if (dimensionResult == null)
            {
                return null;
            }
            var newDimensionResult = new DimensionResult()
            {
                ElementGuid = dimensionResult.ElementGuid,
                LineIndex = dimensionResult.LineIndex,
                MovingLocal = dimensionResult.MovingLocal,
                LoadCombinationGuid = dimensionResult.LoadCombinationGuid,
                Length = dimensionResult.Length
            };


            foreach (var forceDistribution in dimensionResult.ForceDistribution.X)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.ForceDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Y)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.ForceDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.ForceDistribution.Z)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.ForceDistribution.Z.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.X)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.MomentDistribution.X.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Y)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.MomentDistribution.Y.Add(forceDistribution);
                }
            }
            foreach (var forceDistribution in dimensionResult.MomentDistribution.Z)
            {
                if (Math.Abs(forceDistribution.x2 - forceDistribution.x1) > 0.001)
                {
                    newDimensionResult.MomentDistribution.Z.Add(forceDistribution);
                }
            }
            return newDimensionResult;
        }

        /// <summary>
        /// Moves a segment by start. For length 10, start 5 and a segment from 2 to 4 with values 1
        /// and 3, it gives 7 to 9 with values 1 and 3.
        /// </summary>
        private static ILineDistribution NewForceDistribution(ILineDistribution forceDistribution, double start, double length, bool oppositeDirection)
        {
            var newForceDistribution = new LineDistribution
            {
                x1 = forceDistribution.x1 + start,
                x2 = forceDistribution.x2 + start,
                y1 = forceDistribution.y1,
                y2 = forceDistribution.y2
            };
            // Mirrors the segment within its own length before moving it and swaps the end values
            // so each value stays at its point. The example above becomes 10-4+5 = 11 to 10-2+5 =
            // 13 with values 3 and 1, so x1 < x2 still holds.
            if (oppositeDirection)
            {
                newForceDistribution.x2 = length - forceDistribution.x1 + start;
                newForceDistribution.x1 = length - forceDistribution.x2 + start;
                newForceDistribution.y2 = forceDistribution.y1;
                newForceDistribution.y1 = forceDistribution.y2;
            }

            return newForceDistribution;
        }

        /// <summary>
        /// Gives the signed distance, along the edge's direction, from the edge's first point to
        /// the other edge's first point (start true) or second point (start false), with all points
        /// first taken to global coordinates.
        /// </summary>
        public static double GetX(IElement element, IEdge edge, IElement otherElement, IEdge otherEdge, bool start)
        {
            var point1 = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
            var point2 = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);
            Point3D otherPoint;
            if (start)
            {
                otherPoint = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
            }
            else
            {
                otherPoint = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
            }
            return GetNewX(point1, point2, otherPoint);
        }

        /// <summary>
        /// The distance is the plain length from point1 to otherPoint; only its sign depends on
        /// direction.
        /// </summary>
        public static double GetNewX(Point3D point1, Point3D point2, Point3D otherPoint)
        {

            var distance = point1.LengthToPoint(otherPoint);
            var unitLine = new Point3D(point1, point2).ConvertToUnitVector();
            var unitDirection = new Point3D(point1, otherPoint).ConvertToUnitVector();
            // The sign is positive only when Point3D.Equals finds the two unit vectors equal,
            // meaning otherPoint lies ahead of point1 in the direction of point2. Any other
            // direction gives a negative value, so callers should pass points on the edge's line.
            if (!unitLine.Equals(unitDirection))
            {
                distance = -distance;
            }
            return distance;
        }

        /// <summary>
        /// True only for line edges of two elements with different Guids where both ends of the
        /// other edge, in global coordinates, give a DistanceFromPointToLine result below 0.0001
        /// against the line through the first edge.
        /// </summary>
        public static bool HasEdgeInSameLine(IElement element, IEdge edge, IElement otherElement, IEdge otherEdge)
        {
            if (element.Guid != otherElement.Guid && edge.EdgeType == EdgeType.Line && otherEdge.EdgeType == EdgeType.Line)
            {
                var line1Start = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
                var line1End = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);
                var line2Start = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var line2End = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                if (line1Start.DistanceFromPointToLine(line1End, line2Start) < 0.0001 && line1Start.DistanceFromPointToLine(line1End,line2End) < 0.0001)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the edges lie on one line and the other edge's span, measured from this edge's
        /// first point, overlaps the open range from 0 to the edge length by more than 0.0001.
        /// </summary>
        public static bool IsOtherEdgeInElement(IElement element, IEdge edge, IElement otherElement, IEdge otherEdge)
        {
            if (HasEdgeInSameLine(element, edge, otherElement, otherEdge))
            {
                // The length is taken from the edge's own local points, while dist1 and dist2 come
                // from global points through GetX.
                var edgeLength = new Point2D(edge.Points[0], edge.Points[1]).GetLength();
                var dist1 = GetX(element, edge, otherElement, otherEdge, true);
                var dist2 = GetX(element, edge, otherElement, otherEdge, false);
                // For an edge of length 5, another edge from 4 to 8 gives dist1 = 4 and dist2 = 8,
                // which passes, but one from 5 to 8 fails because 5 is not below 4.9999, so
                // touching only at an end does not count. The second test covers a reversed other
                // edge, and equal distances fail both tests.
                if (dist2 > dist1 && dist2 > 0.0001 && dist1 < edgeLength - 0.0001)
                {
                    return true;
                }
                if (dist1 > dist2 && dist1 > 0.0001 && dist2 < edgeLength - 0.0001)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
