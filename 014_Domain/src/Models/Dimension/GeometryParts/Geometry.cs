/*
 * Represents a planar region as one outer contour plus zero or more hole contours, and builds it
 * from and converts it back to a GeometryDto. The OuterGeometry and Holes setters change the
 * assigned contours in place so that outer and hole edges run in opposite directions. Point,
 * segment and intersection queries run the same test on the outer contour and on every hole and
 * combine the results. Move, rotate, mirror, scale and round change the edges in place and return
 * this, so calls can be chained. Union, intersection and subtraction go through
 * ToClippingConverter and come back through ClippedGeometryConverter. Edge-connection indices
 * count only edges with a non-empty EdgeConnectionType, outer contour first, then each hole in
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Geometry.EqualityComparer;
using Common.Geometry.LineRayCalculations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts.LineRay;

namespace Domain.Models.Dimension.GeometryParts
{
    public class Geometry : IGeometry, IDto<GeometryDto>
    {
        /// <summary>
        /// Number of decimal places for the default tolerance; methods turn it into Math.Pow(10,
        /// -3) = 0.001.
        /// </summary>
        private const int Tolerance = 3;
        /// <summary>
        /// Starts as an empty contour with no holes, so queries on a geometry built by the
        /// parameterless constructor see empty edge lists rather than null.
        /// </summary>
        private IContour outerGeometry = new Contour();
        private IEnumerable<IContour> holes = Enumerable.Empty<IContour>();

        public Geometry()
        {
        }

        public Geometry(GeometryDto dto)
        {
            // Assigns through the properties rather than the fields, so contours read from a DTO
            // also get the circle sweep and direction rules of the setters.
            OuterGeometry = new Contour(dto.OuterGeometry);
            Holes = dto.Holes.Select(contourDto => new Contour(contourDto)).ToList();
        }

        public IContour OuterGeometry
        {
            get => outerGeometry;
            // Changes the assigned contour itself, so the caller's object is altered too. Each
            // circle edge is first given a full positive sweep, for example StartAngle 1.0 gives
            // EndAngle 1.0 + 2π. Then, if Clockwise() reports true, every edge is reversed with
            // SwitchDirection and the edge order is reversed, which turns the direction of the
            // whole contour around.
            set
            {
                outerGeometry = value;
                var circles = outerGeometry.Edges.Where(x => x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Circle);
                foreach (var edge in circles)
                {
                    edge.EndAngle = edge.StartAngle + 2 * Math.PI;
                }
                if (outerGeometry.Clockwise())
                {
                    outerGeometry.Edges = outerGeometry.Edges.Select(x => x.SwitchDirection()).Reverse().ToList();
                }
            }
        }

        public IEnumerable<IContour> Holes
        {
            get => holes;
            // Mirrors the OuterGeometry rule with opposite signs: circle edges get a negative full
            // sweep (StartAngle 1.0 gives EndAngle 1.0 − 2π), and a hole is reversed when
            // Clockwise() reports false. The edge list is copied to a list once, and that copy is
            // the source for the reversal. The assigned sequence is enumerated here and again on
            // every read.
            set
            {
                holes = value;
                foreach (IContour hole in holes)
                {
                    var enumerable = hole.Edges.ToList();
                    var edges = enumerable.Where(x => x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Circle);
                    foreach (var edge in edges)
                    {
                        edge.EndAngle = edge.StartAngle - 2 * Math.PI;
                    }
                    if (!hole.Clockwise())
                    {
                        hole.Edges = enumerable.Select(x => x.SwitchDirection()).Reverse().ToList();
                    }
                }
            }
        }

        /// <summary>
        /// True when the point lies on the outer contour or on any hole; the outer contour is
        /// checked first and Any stops at the first hole that matches.
        /// </summary>
        public bool IsPointOnEdge(Point2D point) => OuterGeometry.IsPointOnEdge(point) || Holes.Any(contour => contour.IsPointOnEdge(point));


        public bool IsPointOnEdge(Point2D point, double tolerance) => OuterGeometry.IsPointOnEdge(point, tolerance) || Holes.Any(contour => contour.IsPointOnEdge(point, tolerance));

        /// <summary>
        /// Tests only the start and end points of every outer and hole edge, not points inside an
        /// edge's span.
        /// </summary>
        public bool IsPointOnEdgeStartOrEndPoint(Point2D point) => GetAllEdges().Any(x => x.IsPointOnEdgeStartOrEndPoint(point));

        public bool IsPointOnEdgeWithEdgeConnection(Point2D point) => OuterGeometry.IsPointOnEdgeWithEdgeConnection(point) || Holes.Any(contour => contour.IsPointOnEdgeWithEdgeConnection(point));

        public bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point) =>
            OuterGeometry.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point) || Holes.Any(contour => contour.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point));

        public IGeometry TransformToOtherLocalSystem(Quaternion current, Point3D currentPoint, Quaternion newRotation, Point3D newPoint)
        {
            foreach (var edge in GetAllEdges())
            {
                edge.TransformToOtherLocalSystem(current, currentPoint, newRotation, newPoint);
            }
            return this;
        }

        public bool IsPointOnNotJoinedPoint(Point2D point) => GetAllEdges().Any(edge => edge.IsPointOnNotJoinedPoint(point));

        /// <summary>
        /// Uses the default of 3 decimal places, which becomes a distance tolerance of 0.001
        /// through the int overload.
        /// </summary>
        public bool IsPointInside(Point2D point) => IsPointInside(point, Tolerance);

        public bool IsPointInside(Point2D point, int decimalTolerance) =>
            IsPointInside(point, Math.Pow(10, -decimalTolerance));

        /// <summary>
        /// Three steps from cheapest to most expensive: a bounding-box reject, the outer-contour
        /// test, then exclusion only when the point is inside a hole and not on its edge. A point
        /// lying on a hole boundary therefore still counts as inside the geometry.
        /// </summary>
        public bool IsPointInside(Point2D point, double tolerance)
        {
            if (!this.IsPointInsideBox(point, tolerance))
            {
                return false;
            }

            if (!OuterGeometry.IsPointInside(point, tolerance))
            {
                return false;
            }

            return !Holes.Any(hole => hole.IsPointInsideNotOnEdge(point, tolerance));
        }

        public bool IsLineSegmentInside(LineSegment2D lineSegment)
        {
            return IsLineSegmentInside(lineSegment, Math.Pow(10, -Tolerance));
        }

        public bool IsLineSegmentInside(LineSegment2D lineSegment, int decimalTolerance)
        {
            return IsLineSegmentInside(lineSegment, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Both endpoints must be inside first. The endpoints and every boundary crossing are then
        /// turned into parameters along the segment's line, sorted and merged within the tolerance.
        /// The midpoint of each gap between neighbours must be inside too. Between two neighbouring
        /// crossings the segment cannot move between inside and outside, so one midpoint decides
        /// each piece. Example: endpoints at 0 and 10 and hole-edge crossings at 3 and 7 give the
        /// pieces [0,3], [3,7] and [7,10]. The midpoint 5 lies in the hole, so the result is false.
        /// </summary>
        public bool IsLineSegmentInside(LineSegment2D lineSegment, double tolerance)
        {
            if (!IsPointInside(lineSegment.Point1, tolerance) || !IsPointInside(lineSegment.Point2, tolerance))
            {
                return false;
            }

            var line = lineSegment.GetLine();
            var parameters = new List<double>
            {
                line.GetPoint1D(lineSegment.Point1),
                line.GetPoint1D(lineSegment.Point2)
            };
            // Uses the tolerance overload so the crossings are merged with the same tolerance as
            // the parameters.
            parameters.AddRange(GetLineSegmentIntersections(lineSegment, tolerance).Select(intersection => line.GetPoint1D(intersection)));
            var sortedParameters = SortedDistinctParameters(parameters, tolerance);
            for (var i = 0; i < sortedParameters.Count - 1; i++)
            {
                // Builds a 1D segment between two neighbouring parameters and maps it back onto
                // the 2D line, so only its centre needs to be tested.
                var lineSegment2D = line.GetLineSegment(LineSegment1D.NewLineSegment().Point1(sortedParameters[i]).Point2(sortedParameters[i + 1]));
                if (!IsPointInside(lineSegment2D.GetCenter(), tolerance))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sorts the caller's list in place, then keeps a value only when it is more than the
        /// tolerance above the last value kept. It compares with the last kept value, not the last
        /// value seen. Example with tolerance 0.001: [0, 0.0008, 0.0016, 3] becomes [0, 0.0016, 3].
        /// 0.0008 is dropped, but 0.0016 is 0.0016 past 0 and is kept. An empty list gives an empty
        /// list.
        /// </summary>
        private static List<double> SortedDistinctParameters(List<double> parameters, double tolerance)
        {
            parameters.Sort();
            var sortedParameters = new List<double>();
            foreach (var parameter in parameters)
            {
                if (sortedParameters.Count == 0 ||
                    tolerance < parameter - sortedParameters[sortedParameters.Count - 1])
                {
                    sortedParameters.Add(parameter);
                }
            }

            return sortedParameters;
        }

        public bool IsLineSegmentIntersecting(LineSegment2D lineSegment, int decimalTolerance) =>
            OuterGeometry.IsLineSegmentIntersecting(lineSegment, decimalTolerance)
            || Holes.Any(hole => hole.IsLineSegmentIntersecting(lineSegment, decimalTolerance));

        public bool HasEdgeConnection()
        {
            if (OuterGeometry.HasEdgeConnection())
            {
                return true;
            }
            return Holes.Any(contour => contour.HasEdgeConnection());
        }

        /// <summary>
        /// Collects the crossings with the outer contour and with every hole. The HashSet with the
        /// default Point2DComparer then merges points that two contours report at the same place,
        /// such as a corner shared with a hole.
        /// </summary>
        public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D)
        {
            var intersectionList = new HashSet<Point2D>(new Point2DComparer());

            var uniquePoints = OuterGeometry.GetLineSegmentIntersections(lineSegment2D)
                .ToList();

            foreach (var contourIntersections in Holes.Select(hole => hole.GetLineSegmentIntersections(lineSegment2D)))
            {
                uniquePoints.AddRange(contourIntersections);
            }

            foreach (var uniquePoint in uniquePoints)
            {
                intersectionList.Add(uniquePoint);
            }

            return intersectionList;
        }

        /// <summary>
        /// Same as the overload above, but the points are merged with a Point2DComparer built from
        /// the given distance tolerance.
        /// </summary>
        public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D, double tolerance)
        {
            var intersectionList = new HashSet<Point2D>(new Point2DComparer(tolerance));

            var uniquePoints = OuterGeometry.GetLineSegmentIntersections(lineSegment2D, tolerance)
                .ToList();

            foreach (var contourIntersections in Holes.Select(hole => hole.GetLineSegmentIntersections(lineSegment2D, tolerance)))
            {
                uniquePoints.AddRange(contourIntersections);
            }

            foreach (var uniquePoint in uniquePoints)
            {
                intersectionList.Add(uniquePoint);
            }

            return intersectionList;
        }

        /// <summary>
        /// Stricter than IsPointInside at the outer boundary, which is checked with
        /// IsPointInsideNotOnEdge. It uses IsPointInside for the holes instead, so a point on a
        /// hole's edge is rejected. Both tests use their default tolerances.
        /// </summary>
        public bool PointIsInsideNotOnOuterGeometryEdge(Point2D point)
        {
            if (!this.IsPointInsideBox(point))
            {
                return false;
            }

            if (!OuterGeometry.IsPointInsideNotOnEdge(point))
            {
                return false;
            }
            return !Holes.Any(hole => hole.IsPointInside(point));
        }

        /// <summary>
        /// At an edge start or end point, the point counts as connected unless
        /// IsPointOnNotJoinedPoint reports it, or when it lies on an edge that has an edge
        /// connection. Any other point counts only when it is inside the region.
        /// </summary>
        public bool IsConnectedToFEMGeometry(Point2D point)
        {
            if (IsPointOnEdgeStartOrEndPoint(point))
            {
                return !IsPointOnNotJoinedPoint(point) || IsPointOnEdgeWithEdgeConnection(point);
            }

            return IsPointInside(point);
        }

        /// <summary>
        /// Counts only outer edges with a non-empty EdgeConnectionType. Example: if the outer
        /// contour has three such edges, indices 0, 1 and 2 return true, and 3 or more (hole edges
        /// in GetEdge's numbering) or any negative index return false.
        /// </summary>
        public bool IsEdgeConnectionLineIndexOuterEdge(int edgeConnectionLineIndex)
        {
            var lineIndex = 0;
            foreach (var edge in OuterGeometry.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
            {
                if (edgeConnectionLineIndex == lineIndex)
                {
                    return true;
                }
                lineIndex++;
            }
            return false;
        }

        /// <summary>
        /// Adds up the per-contour counts of the given connection type over the outer contour and
        /// every hole.
        /// </summary>
        public int NumberOfGivenEdgeConnectionInGeometry(Guid selectedEdgeConnection)
        {
            var sum = OuterGeometry.NumberOfGivenEdgeConnectionInContour(selectedEdgeConnection);
            foreach (var hole in Holes)
            {
                sum += hole.NumberOfGivenEdgeConnectionInContour(selectedEdgeConnection);
            }
            return sum;
        }

        public int NumberOfEdgeConnections()
        {
            return OuterGeometry.NumberOfEdgeConnections()
                   + Holes.Sum(hole => hole.NumberOfEdgeConnections());
        }

        /// <summary>
        /// Subtracts the sum of the hole areas from the outer area; with no holes the sum is 0.
        /// </summary>
        public double Area() => OuterGeometry.Area() - Holes.Sum(holesContour => holesContour.Area());

        /// <summary>
        /// Swaps the components of the statical moment and divides them by the net area. A zero
        /// area divides 1 by 0 and gives non-finite coordinates.
        /// </summary>
        public Point2D CenterOfGravity() => GetStaticalMoment().SwapXY().Scale(1 / Area());

        public Point2D GetStaticalMoment()
        {
            // The flag passed to StaticalMoment is false for the outer contour and true for every
            // hole; the hole moments are added to the same sum object.
            var sum = OuterGeometry.StaticalMoment(false);
            foreach (var hole in Holes)
            {
                sum.Add(hole.StaticalMoment(true));
            }
            return sum;
        }

        /// <summary>
        /// The corners and the other extent methods below read only the outer contour; holes are
        /// not considered.
        /// </summary>
        public Point2D GetRightBottomCorner() => new Point2D(GetMaximumSizesXY().X, GetMinimumSizesXY().Y);

        public Point2D GetLeftTopCorner() => new Point2D(GetMinimumSizesXY().X, GetMaximumSizesXY().Y);

        public Point2D GetMaximumSizesXY()
        {
            return OuterGeometry.GetMaximumSizesXY();
        }

        public Point2D GetMinimumSizesXY()
        {
            return OuterGeometry.GetMinimumSizesXY();
        }

        /// <summary>
        /// The ray sees the edges of the outer contour and of every hole as one sequence.
        /// </summary>
        public IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point) => new EdgeLineRayOperations(point, OuterGeometry.Edges.Concat(Holes.SelectMany(hole => hole.Edges)));

        public BoundingBox2D GetBoundingBox2D() =>
            new BoundingBox2D(GetMinimumSizesXY(), GetMaximumSizesXY());

        /// <summary>
        /// Rotates, like the mirror, round, move and scale methods below, the outer contour and
        /// then each hole in place, and returns this rather than a copy.
        /// </summary>
        public IGeometry Rotate(double angle)
        {
            OuterGeometry.Rotate(angle);
            foreach (var hole in Holes)
            {
                hole.Rotate(angle);
            }
            return this;
        }

        public IGeometry MirrorX()
        {
            OuterGeometry.MirrorX();
            foreach (var hole in Holes)
            {
                hole.MirrorX();
            }
            return this;
        }

        public IGeometry MirrorY()
        {
            OuterGeometry.MirrorY();
            foreach (var hole in Holes)
            {
                hole.MirrorY();
            }
            return this;
        }

        public IGeometry Round(int decimalTolerance)
        {
            OuterGeometry.Round(decimalTolerance);
            foreach (var hole in Holes)
            {
                hole.Round(decimalTolerance);
            }
            return this;
        }

        public IEnumerable<LineSegment2D> ToLineSegments()
        {
            var lineSegment2Ds = new List<LineSegment2D>();
            lineSegment2Ds.AddRange(OuterGeometry.ToLineSegments());
            foreach (var hole in Holes)
            {
                lineSegment2Ds.AddRange(hole.ToLineSegments());
            }
            return lineSegment2Ds;
        }

        public IGeometry Add(Point2D offsetPoint)
        {
            OuterGeometry.Add(offsetPoint);
            foreach (var hole in Holes)
            {
                hole.Add(offsetPoint);
            }
            return this;
        }

        public IGeometry Subtract(Point2D offset)
        {
            OuterGeometry.Subtract(offset);
            foreach (var hole in Holes)
            {
                hole.Subtract(offset);
            }
            return this;
        }

        /// <summary>
        /// Merges the unique points of every edge, with points treated as equal by a
        /// Point2DComparer built from 6.
        /// </summary>
        public HashSet<Point2D> GetUniquePoints()
        {
            var uniquePoints = new HashSet<Point2D>(new Point2DComparer(6));

            uniquePoints.UnionWith(GetAllEdges()
                .SelectMany(x => x.GetUniquePoints()));
            return uniquePoints;
        }

        public IGeometry Scale(double scalingFactor)
        {
            OuterGeometry.Scale(scalingFactor);
            foreach (var hole in Holes)
            {
                hole.Scale(scalingFactor);
            }
            return this;
        }

        /// <summary>
        /// Scales evenly by the smaller of the two ratios between the target and the current
        /// maximum X and Y coordinates. These are the largest coordinates, not the width and
        /// height. Example: maximum (4, 2) and target (8, 8) give ratios 2 and 4, so the factor is
        /// 2 and the result fits within the target. A maximum coordinate of 0 puts a zero in a
        /// divisor.
        /// </summary>
        public IGeometry ScaleToSize(Point2D size)
        {
            var sizes = GetMaximumSizesXY();
            var xScaler = size.X / sizes.X;
            var yScaler = size.Y / sizes.Y;
            Scale(Math.Min(xScaler, yScaler));
            return this;
        }

        /// <summary>
        /// Merges X values by exact double equality, with no tolerance; the Y version below works
        /// the same way.
        /// </summary>
        public HashSet<double> GetUniqueXPoints()
        {
            var uniquePoints = new HashSet<double>(OuterGeometry.GetUniqueXPoints());
            foreach (var hole in Holes)
            {
                uniquePoints.UnionWith(hole.GetUniqueXPoints());
            }
            return uniquePoints;
        }

        public HashSet<double> GetUniqueYPoints()
        {
            var uniquePoints = new HashSet<double>(OuterGeometry.GetUniqueYPoints());
            foreach (var hole in Holes)
            {
                uniquePoints.UnionWith(hole.GetUniqueYPoints());
            }
            return uniquePoints;
        }

        /// <summary>
        /// Takes the pieces of the segment on the outer contour and on the holes. It then subtracts
        /// every hole piece from every outer piece, so what remains lies on the outer contour but
        /// not on a hole edge. A piece that the subtraction leaves unchanged (one remaining piece
        /// equal to it, ignoring direction) stays where it is.
        /// </summary>
        public IEnumerable<LineSegment2D> GetLineSegmentInsideGeometryExceptHoleEdges(
            LineSegment2D lineSegment2D)
        {
            var outerLineSegments = OuterGeometry.GetLineSegmentOnContour(lineSegment2D, true).ToList();
            var holeLineSegments = new List<LineSegment2D>();
            foreach (var hole in Holes)
            {
                holeLineSegments.AddRange(hole.GetLineSegmentOnContour(lineSegment2D, false));
            }
            for (int i = 0; i < outerLineSegments.Count; i++)
            {
                foreach (var holeLineSegment in holeLineSegments)
                {
                    var remainingPieces = outerLineSegments[i].RemoveFromThis(holeLineSegment)
                        .ToleranceDefault().ToList();
                    if (!remainingPieces.Any()) continue;
                    if (remainingPieces.Count == 1 &&
                        outerLineSegments[i].EqualsIgnoreDirection(remainingPieces[0]).ToleranceDefault())
                        continue;

                    // Replaces the cut piece with its remainders at the end of the list and steps
                    // the index back, so the loop visits the remainders too.
                    outerLineSegments.RemoveAt(i);
                    outerLineSegments.AddRange(remainingPieces);
                    i--;
                    // At index 0 the decrement gives -1, and outerLineSegments[-1] would throw on
                    // the next hole. Breaking out lets the for loop's i++ restart at 0.
                    if (i < 0)
                        break;
                }
            }

            // Treats segments that differ only in direction as duplicates, so each stretch is
            // returned once.
            var uniqueLineSegments = new HashSet<LineSegment2D>(new LineSegment2DIgnoreDirectionComparer());
            foreach (var lineSegment in outerLineSegments)
            {
                uniqueLineSegments.Add(lineSegment);
            }

            return uniqueLineSegments;
        }

        /// <summary>
        /// Returns a tolerance builder rather than segments; the caller picks the tolerance, for
        /// example with ToleranceDefault(), before the segments are computed.
        /// </summary>
        public IToleranceBuilder<IEnumerable<LineSegment2D>> GetLineSegmentsInside(
            ILineSegment2DExtension extension) =>
            new LineSegmentInsideGeometry(this, extension).InitializeToleranceBuilder();

        public IToleranceBuilder<IEnumerable<LineSegment2D>> GetLineSegmentsInside(
            Line2D line) =>
            new LineSegmentsInsideGeometry(this, line).InitializeToleranceBuilder();

        /// <summary>
        /// Finds the pieces of the segment inside the geometry, then removes the stretches covered
        /// by straight edge-connection edges that lie on the same line as the input. Edges on other
        /// lines are not subtracted.
        /// </summary>
        public IEnumerable<LineSegment2D> GetLineSegmentsInsideNotOnEdgeConnection(
            ILineSegment2DExtension lineSegment2D)
        {
            var lineSegmentInsideGeometry = GetLineSegmentsInside(lineSegment2D).ToleranceDefault().ToList();
            if (lineSegmentInsideGeometry.Count == 0)
            {
                return lineSegmentInsideGeometry;
            }
            // Keeps only straight connected edges whose line equals the input's line within the
            // default tolerance.
            var allEdgeConnectionsParallelLines = GetAllEdges()
                .Where(x => x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Line && x.IsEdgeConnection())
                .Select(x => x.GetLineSegment())
                .Where(x => x.GetLine().Equals(lineSegment2D.GetLine()).ToleranceDefault()).ToList();
            var lineSegment2Ds = new List<LineSegment2D>();
            foreach (var lineSegmentInside in lineSegmentInsideGeometry)
            {
                lineSegment2Ds.AddRange(lineSegmentInside
                    .RemoveFromThis(allEdgeConnectionsParallelLines).ToleranceDefault());
            }
            return lineSegment2Ds;
        }

        /// <summary>
        /// Uses the edge-connection numbering: connected outer edges get indices 0 to n−1, then the
        /// connected edges of each hole continue the count in hole order. An index past the last
        /// connected edge, or a negative one, returns null.
        /// </summary>
        public IEdge GetEdge(int edgeConnectionLineIndex)
        {
            var lineIndex = 0;
            foreach (var edge in OuterGeometry.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
            {
                if (edgeConnectionLineIndex == lineIndex)
                {
                    return edge;
                }
                lineIndex++;
            }
            foreach (var contour in Holes)
            {
                foreach (var edge in contour.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
                {
                    if (edgeConnectionLineIndex == lineIndex)
                    {
                        return edge;
                    }
                    lineIndex++;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks each contour in turn, outer first, and returns the first edge found, or null if no
        /// contour has one with this GUID.
        /// </summary>
        public IEdge GetEdge(Guid FEMGuid)
        {
            foreach (var model in GetAllContours())
            {
                var edge = model.GetEdge(FEMGuid);
                if (edge != null)
                {
                    return edge;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same numbering as GetEdge(int), but returns the contour that owns the indexed
        /// edge.
        /// </summary>
        public IContour GetContour(int edgeConnectionLineIndex)
        {
            var lineIndex = 0;
            foreach (var contour in GetAllContours())
            {
                foreach (var edge in contour.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
                {
                    if (edgeConnectionLineIndex == lineIndex)
                    {
                        return contour;
                    }
                    lineIndex++;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on each call with the outer contour first, so adding to or removing
        /// from the result does not change the geometry.
        /// </summary>
        public IEnumerable<IContour> GetAllContours()
        {
            var contours = new List<IContour> {OuterGeometry};
            contours.AddRange(Holes);
            return contours;
        }

        public IContour GetEdgeContour(Guid FEMGuid)
        {
            foreach (var model in GetAllContours())
            {
                if (model.GetEdge(FEMGuid) != null)
                {
                    return model;
                }
            }
            return null;
        }

        /// <summary>
        /// Inverse of GetEdge(int). The comparison between interface references is reference
        /// identity, so an equal but different edge object is not found. Not finding the edge,
        /// passing an edge without a connection type, or passing null all return -1.
        /// </summary>
        public int GetLineIndex(IEdge givenEdge)
        {
            var lineIndex = 0;
            foreach (IContour contour in GetAllContours())
            {
                foreach (IEdge edge in contour.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
                {
                    if (givenEdge == edge)
                    {
                        return lineIndex;
                    }
                    lineIndex++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Picks the first edge, across the outer contour and the holes, that overlaps the segment
        /// along a stretch longer than 1e-5. Such an edge gives exactly two parallel intersection
        /// points that are farther apart than that. Touching at one point does not count. If no
        /// edge qualifies, or the chosen edge has no connection type, GetLineIndex(IEdge) gets null
        /// or an uncounted edge and returns -1.
        /// </summary>
        public int GetLineIndex(LineSegment2D lineSegment2D)
        {
            IEdge selectedEdge = null;
            foreach (var modelEdge in GetAllEdges())
            {
                var intersections = modelEdge.GetParallelIntersections(lineSegment2D).ToList();
                if (intersections.Count == 2 && Math.Pow(10, -5) <
                    new Point2D(intersections.First(), intersections.Last()).GetLength())
                {
                    selectedEdge = modelEdge;
                    break;
                }
            }
            return GetLineIndex(selectedEdge);
        }

        /// <summary>
        /// Returns the same contour as GetContour(int), walking the outer contour and the holes
        /// directly.
        /// </summary>
        public IContour GetContourWithIndex(int lineIndex)
        {
            var index = 0;
            foreach (IEdge edge in OuterGeometry.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
            {
                if (index == lineIndex)
                {
                    return OuterGeometry;
                }
                index++;
            }
            foreach (IContour contour in Holes)
            {
                foreach (IEdge edge in contour.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
                {
                    if (index == lineIndex)
                    {
                        return contour;
                    }
                    index++;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares with Equals, unlike GetLineIndex(IEdge) which uses reference identity, so the
        /// result depends on how the edge type defines equality.
        /// </summary>
        public IContour GetContour(IEdge givenEdge)
        {
            foreach (IEdge edge in OuterGeometry.Edges)
            {
                if (edge.Equals(givenEdge))
                {
                    return OuterGeometry;
                }
            }
            foreach (IContour contour in Holes)
            {
                foreach (IEdge edge in contour.Edges)
                {
                    if (edge.Equals(givenEdge))
                    {
                        return contour;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Edges without a connection type qualify through the plain on-edge test. Every edge is
        /// also tested with IsPointOnEdgeWithEdgeConnection, so the result holds edges of both
        /// kinds.
        /// </summary>
        public IEnumerable<IEdge> GetEdgesWhichPointIsOn(Point2D point)
        {
            var edges = new List<IEdge>();
            foreach (var edge in GetAllEdges())
            {
                if (edge.EdgeConnectionType == Guid.Empty && edge.IsPointOnEdge(point))
                    edges.Add(edge);
                if (edge.IsPointOnEdgeWithEdgeConnection(point))
                    edges.Add(edge);
            }

            return edges;
        }

        /// <summary>
        /// Uses only the outer contour's crossings; CreateLineSegmentFromIntersection turns them
        /// into one segment or null.
        /// </summary>
        public LineSegment2D GetIntersectingLineSegmentNotParallel(LineSegment2D lineSegment2D)
        {
            var intersections = OuterGeometry.GetLineSegmentIntersections(lineSegment2D).ToList();
            return CreateLineSegmentFromIntersection(intersections, lineSegment2D);
        }

        /// <summary>
        /// Tries the cheapest answer first. If both endpoints are inside, the whole segment is
        /// returned. Then a single piece from one or two crossings is tried. Otherwise, two or
        /// fewer crossings go to the overlap path for collinear edges, and more than two go to
        /// MultipleLineSegments.
        /// </summary>
        public IEnumerable<LineSegment2D> GetOuterGeometryIntersectingLineSegments(LineSegment2D lineSegment2DSegment)
        {
            if (IsPointInside(lineSegment2DSegment.Point1) && IsPointInside(lineSegment2DSegment.Point2))
                return new List<LineSegment2D> {lineSegment2DSegment};
            var lines = GetIntersectingLineSegmentNotParallel(lineSegment2DSegment);
            if (lines != null)
                return new List<LineSegment2D> {lines};

            var intersections = OuterGeometry.GetLineSegmentIntersections(lineSegment2DSegment).ToList();

            return 2 >= intersections.Count
                ? GetParallelIntersectingLineSegments(lineSegment2DSegment)
                : MultipleLineSegments(lineSegment2DSegment, intersections);
        }

        public IEnumerable<LineSegment2D> GetParallelIntersectingLineSegments(LineSegment2D lineSegment2DSegment)
        {
            var list = new List<LineSegment2D>();
            // Considers only outer edges that have a line segment (so not arcs) and are parallel
            // to the input. Each one's collinear overlap with the input becomes a segment.
            foreach (var edge in OuterGeometry.Edges.Where(x => x.GetLineSegment() != null && x.IsParallel(lineSegment2DSegment)))
            {
                var points = edge.GetLineSegment().GetIntersection(lineSegment2DSegment).OnlyParallelIntersections()
                    .ToleranceDefault().ToList();
                if (!points.Any()) continue;
                var intersections = CreateLineSegmentFromIntersection(points, lineSegment2DSegment);
                if (intersections != null)
                    list.Add(intersections);
            }
            return list;
        }

        /// <summary>
        /// Two crossings give the segment between them. One crossing is joined to whichever
        /// endpoint lies strictly inside the outer contour and outside every hole, Point1 first.
        /// Any other count, or one crossing with no such endpoint, returns null.
        /// </summary>
        public LineSegment2D CreateLineSegmentFromIntersection(
            IReadOnlyCollection<Point2D> intersections,
            LineSegment2D lineSegment2D)
        {
            if (intersections.Count == 2)
            {
                return LineSegment2D.NewLineSegment().Point1(intersections.First())
                    .Point2(intersections.Last());
            }
            if (intersections.Count == 1)
            {
                var intersection = intersections.First();
                if (PointIsInsideNotOnOuterGeometryEdge(lineSegment2D.Point1))
                {
                    return LineSegment2D.NewLineSegment().Point1(intersection)
                        .Point2(lineSegment2D.Point1);
                }
                if (PointIsInsideNotOnOuterGeometryEdge(lineSegment2D.Point2))
                {
                    return LineSegment2D.NewLineSegment().Point1(intersection)
                        .Point2(lineSegment2D.Point2);
                }
            }

            return null;
        }

        /// <summary>
        /// The copies go through the setters, so the circle sweeps and contour directions are set
        /// again on the new contours.
        /// </summary>
        public IGeometry DeepCopy()
        {
            return new Geometry
            {
                OuterGeometry = OuterGeometry.DeepCopy(),
                Holes = Holes.Select(hole => hole.DeepCopy()).ToList(),
            };
        }

        /// <summary>
        /// MemberwiseClone copies only the two field references, so the copy shares its contour
        /// objects with this one. An in-place change such as Rotate on either copy is seen by both.
        /// </summary>
        public IGeometry ShallowCopy()
        {
            return (Geometry)MemberwiseClone();
        }

        public Point2D GetCenter() => GetBoundingBox2D().GetCenter();

        /// <summary>
        /// The casts to Contour throw InvalidCastException for any other IContour implementation.
        /// Holes is a deferred Select, so the hole DTOs are created each time the sequence is
        /// enumerated.
        /// </summary>
        public GeometryDto ConvertToDto()
        {
            return new GeometryDto
            {
                OuterGeometry = ((Contour)OuterGeometry).ConvertToDto(),
                Holes = Holes.Select(contour => ((Contour)contour).ConvertToDto()),
            };
        }

        public IEnumerable<IContour> GetOuterGeometryOpeningContours() =>
            new OuterGeometryOpeningContour(OuterGeometry).GetOpeningOuterGeometryContours();

        /// <summary>
        /// Lists the outer edges first, then each hole's edges in hole order, in a new list on each
        /// call.
        /// </summary>
        public IEnumerable<IEdge> GetAllEdges()
        {
            var edges = new List<IEdge>();
            edges.AddRange(OuterGeometry.Edges);
            edges.AddRange(Holes.SelectMany(contour => contour.Edges));
            return edges;
        }

        /// <summary>
        /// Clipping runs only when the bounding boxes intersect (with 2 as the extra argument) or
        /// one box contains the other. Otherwise this geometry is returned unchanged and the other
        /// one does not appear in the result.
        /// </summary>
        public IGeometry Union(IGeometry otherGeometry)
        {
            if (this.GetBoundingBox2D().IsIntersecting(otherGeometry.GetBoundingBox2D(), 2) ||
                this.GetBoundingBox2D().IsBoxInside(otherGeometry.GetBoundingBox2D()) ||
                otherGeometry.GetBoundingBox2D().IsBoxInside(this.GetBoundingBox2D()))
            {
                var unionedClip = new Domain.Services.Geometry.ToClippingConverter(this, Math.Pow(10, -Tolerance))
                    .Clipping(new List<IGeometry> {otherGeometry}).UnionCascaded();
                return new Domain.Services.Geometry.ClippedGeometryConverter(unionedClip)
                    .ConvertToGeometry();
            }
            return this;
        }

        /// <summary>
        /// An empty list returns this geometry itself. Otherwise all geometries are merged at once,
        /// with no bounding-box check first.
        /// </summary>
        public IGeometry UnionCascaded(List<IGeometry> otherGeometries)
        {
            if (otherGeometries.Count < 1)
            {
                return this;
            }

            var unionedClip = new Domain.Services.Geometry.ToClippingConverter(this, Math.Pow(10, -Tolerance))
                .Clipping(otherGeometries).UnionCascaded();
            return new Domain.Services.Geometry.ClippedGeometryConverter(unionedClip)
                .ConvertToGeometry();
        }

        public IEnumerable<IGeometry> Intersection(IGeometry otherGeometry)
        {
            var intersectingClippedGeometries = new Domain.Services.Geometry.ToClippingConverter(this, Math.Pow(10, -Tolerance))
                .Clipping(new List<IGeometry> {otherGeometry}).Intersection();
            // Drops pieces whose area is not above 1e-5. The result is lazy, so the conversion
            // runs each time the sequence is enumerated.
            return intersectingClippedGeometries.Where(x => 1e-5 < x.Area()).Select(x =>
                new Domain.Services.Geometry.ClippedGeometryConverter(x).ConvertToGeometry());
        }

        public IEnumerable<IGeometry> Subtract(IGeometry otherGeometry)
        {
            var subtractingClippedGeometries = new Domain.Services.Geometry.ToClippingConverter(this, Math.Pow(10, -Tolerance))
                .Clipping(new List<IGeometry> {otherGeometry}).Subtract();
            return subtractingClippedGeometries.Where(x => 1e-5 < x.Area()).Select(x =>
                new Domain.Services.Geometry.ClippedGeometryConverter(x).ConvertToGeometry());
        }

        public IEnumerable<IGeometry> Subtract(IEnumerable<IGeometry> otherGeometries)
        {
            // Ignores subtrahends with area not above 1e-5. If none remain, this geometry itself,
            // not a copy, is returned in a one-item list.
            var geometries = otherGeometries.Where(x => 1e-5 < x.Area()).ToList();
            if (!geometries.Any())
            {
                return new List<IGeometry> {this};
            }

            var subtractedGeometryList = new Domain.Services.Geometry.ToClippingConverter(this, Math.Pow(10, -Tolerance))
                .Clipping(geometries).Subtract();
            return subtractedGeometryList.Where(x => 1e-5 < x.Area()).Select(x =>
                new Domain.Services.Geometry.ClippedGeometryConverter(x).ConvertToGeometry());
        }

        /// <summary>
        /// Builds the symmetric difference as this minus other plus other minus this, again
        /// dropping pieces not above 1e-5 in area.
        /// </summary>
        public IEnumerable<IGeometry> ExcludedOr(IGeometry otherGeometry)
        {
            var geometry = new List<IGeometry>();
            geometry.AddRange(this.Subtract(otherGeometry));
            geometry.AddRange(otherGeometry.Subtract(this));
            return geometry.Where(x => 1e-5 < x.Area());
        }

        /// <summary>
        /// After the bounding-box checks, only outer-contour edges are tested against each other.
        /// Holes are ignored, so a geometry lying in the other's hole still counts as intersecting
        /// through box containment.
        /// </summary>
        public bool IsIntersecting(IGeometry otherGeometry)
        {
            if (!this.GetBoundingBox2D().IsIntersecting(otherGeometry.GetBoundingBox2D()))
            {
                return false;
            }

            if (this.GetBoundingBox2D().IsBoxInside(otherGeometry.GetBoundingBox2D()))
            {
                return true;
            }
            if (otherGeometry.GetBoundingBox2D().IsBoxInside(this.GetBoundingBox2D()))
            {
                return true;
            }
            return this.OuterGeometry.Edges.Any(x => otherGeometry.OuterGeometry.Edges
                .Any(y => y.IsIntersecting(x)));
        }

        /// <summary>
        /// Each check below runs only if the ones before it found no overlap. They test a vertex
        /// strictly inside the other outer contour, then split edges whose midpoints are inside,
        /// then an identical outline, then proper edge crossings in both directions. Touching at
        /// boundaries alone passes none of them.
        /// </summary>
        public bool IsOverlapping(IGeometry otherGeometry)
        {
            if (!this.GetBoundingBox2D().IsIntersecting(otherGeometry.GetBoundingBox2D()))
            {
                return false;
            }
            if (otherGeometry.OuterGeometry.Edges.Any(x => PointIsInsideNotOnOuterGeometryEdge(x.GetStartPoint2D())))
            {
                return true;
            }
            if (this.OuterGeometry.Edges.Any(x => otherGeometry.PointIsInsideNotOnOuterGeometryEdge(x.GetStartPoint2D())))
            {
                return true;
            }
            // Splits a copy of the other outer contour wherever this geometry's edges cut it. Each
            // piece then lies wholly inside or outside this region, so its midpoint decides. The
            // copy keeps the other geometry unchanged.
            var OuterGeometryDeepCopy = otherGeometry.OuterGeometry.DeepCopy().SplitContour(this.GetAllEdges());
            if (OuterGeometryDeepCopy.Edges.Any(x => PointIsInsideNotOnOuterGeometryEdge(x.GetCenter()))) {
                return true;
            }
            var thisProjectionDeepCopy = this.OuterGeometry.DeepCopy().SplitContour(otherGeometry.GetAllEdges());
            if (thisProjectionDeepCopy.Edges.Any(x => otherGeometry.PointIsInsideNotOnOuterGeometryEdge(x.GetCenter()))) {
                return true;
            }
            // Holes are cleared on copies so that the centre of gravity and area below describe
            // the outer outlines only. Equal centroids, equal extents and areas within 1e-6 mean
            // the same outline.
            IGeometry thisWithoutHoleContours = this.DeepCopy();
            thisWithoutHoleContours.Holes = new List<IContour>();
            IGeometry otherWithoutHoleContours = otherGeometry.DeepCopy();
            otherWithoutHoleContours.Holes = new List<IContour>();
            if (thisWithoutHoleContours.CenterOfGravity().Equals(otherWithoutHoleContours.CenterOfGravity()) &&
                this.GetMinimumSizesXY().Equals(otherGeometry.GetMinimumSizesXY()) && this.GetMaximumSizesXY().Equals(otherGeometry.GetMaximumSizesXY()) &&
                Math.Abs(thisWithoutHoleContours.Area() - otherWithoutHoleContours.Area()) < Math.Pow(10, -6)){
                return true;
            }

            // Counts only crossings of non-parallel edges that are not an endpoint of either edge,
            // so shared corners and T-junctions at a vertex are excluded. Both directions must
            // find such a crossing.
            var isOverlapping = this.OuterGeometry.Edges.Any(x => otherGeometry.OuterGeometry.Edges.Where(e => !e.IsParallel(x))
                .SelectMany(e => e.GetIntersections(x).Where(intersection => !e.IsEndPoint(intersection)
                    && !x.IsEndPoint(intersection))).Any());
            var isOtherOverlapping = otherGeometry.OuterGeometry.Edges.Any(x => this.OuterGeometry.Edges.Where(e => !e.IsParallel(x))
                .SelectMany(e => e.GetIntersections(x).Where(intersection => !e.IsEndPoint(intersection)
                    && !x.IsEndPoint(intersection))).Any());
            return isOverlapping && isOtherOverlapping;
        }

        /// <summary>
        /// True when some straight edge of this geometry and a parallel straight edge of the other
        /// (outer or hole) give at least two parallel intersection points, meaning they share a
        /// stretch rather than a single point.
        /// </summary>
        public bool IsSharingEdge(IGeometry otherGeometry)
        {
            return this.GetAllEdges().Where(x => x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Line).Any(x =>
                otherGeometry.GetAllEdges().Where(y => y.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Line).Where(y => y.IsParallel(x)).Any(z => z.GetParallelIntersections(x, 3).Count() >= 2));
        }

        /// <summary>
        /// Writes the geometry as C# object-initializer text. The first line of the outer contour's
        /// text follows "OuterGeometry = " and later lines get one extra tab. Each hole's lines get
        /// two tabs.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("new Geometry");
            sb.AppendLine("{");
            sb.Append("\tOuterGeometry = ");
            var firstLine = true;
            using (var stringReader = new System.IO.StringReader(OuterGeometry.ToString()))
            {
                string line;
                while ((line = stringReader.ReadLine()) != null)
                {
                    if (firstLine)
                    {
                        sb.AppendLine(line);
                        firstLine = false;
                    }
                    else
                    {
                        sb.AppendLine("\t" + line);
                    }
                }
            }

            // Remove last line ignoring the ending line break
            sb.RemoveLastLine().RemoveLastLine();

            sb.AppendLine(",");
            sb.AppendLine("\tHoles = new List<IContour>()");
            sb.AppendLine("\t{");


            firstLine = true;
            foreach (var hole in Holes)
            {
                // From the second hole on, the end of the previous hole's text is trimmed and a
                // comma appended, so the entries are separated by commas and the last one has
                // none.
                if (!firstLine)
                {
                    // Remove last line ignoring the ending line break
                    sb.RemoveLastLine().RemoveLastLine();

                    sb.AppendLine(",");
                }

                using (var stringReader = new System.IO.StringReader(hole.ToString()))
                {
                    string line;
                    while ((line = stringReader.ReadLine()) != null)
                    {
                        sb.AppendLine("\t\t" + line);
                    }
                }
                firstLine = false;
            }

            sb.AppendLine("\t}");

            sb.AppendLine("}");

            return sb.ToString();
        }

        /// <summary>
        /// Builds the line-ray operations from every outer and hole edge, in GetAllEdges order.
        /// </summary>
        public ILineRayGeometry LineRayOperations()
        {
            return GetAllEdges().CommonGeometry2D();
        }

        /// <summary>
        /// Pairs crossings as pieces (0,1), (2,3) and so on, and keeps a piece only when its
        /// midpoint is inside or on the boundary. If Point1 is inside and the first piece, Point1
        /// to crossing 0, passes, i is set to -1. The loop's i += 2 then gives 1, and the pairing
        /// shifts to (1,2), (3,4). Example: crossings [a, b, c] with Point1 inside give P1→a and
        /// then b→c. Finally the stretch from the last crossing to Point2 is added under the same
        /// tests.
        /// </summary>
        private IEnumerable<LineSegment2D> MultipleLineSegments(LineSegment2D lineSegment2DSegment, IList<Point2D> intersections)
        {
            // Two or fewer crossings give an empty list; GetOuterGeometryIntersectingLineSegments
            // sends those cases to the overlap path instead.
            if (intersections.Count <= 2)
            {
                return new List<LineSegment2D>();
            }

            LineSegment2D currentLineSegment2D;
            Point2D centerPoint;
            var lineSegmentInsideGeometry = new List<LineSegment2D>();
            for (var i = 0; i < intersections.Count - 1; i += 2)
            {
                if (i == 0 && !intersections.First().Equals(lineSegment2DSegment.Point1))
                {
                    if (IsPointInside(lineSegment2DSegment.Point1) || IsPointOnEdge(lineSegment2DSegment.Point1))
                    {
                        currentLineSegment2D = LineSegment2D.NewLineSegment().Point1(lineSegment2DSegment.Point1).Point2(intersections[i]);
                        centerPoint = currentLineSegment2D.GetCenter();
                        if (IsPointInside(centerPoint) || IsPointOnEdge(centerPoint))
                        {
                            lineSegmentInsideGeometry.Add(currentLineSegment2D);
                            i = -1;
                            continue;
                        }
                    }
                }
                currentLineSegment2D = LineSegment2D.NewLineSegment().Point1(intersections[i]).Point2(intersections[i + 1]);
                centerPoint = currentLineSegment2D.GetCenter();
                if (IsPointInside(centerPoint) || IsPointOnEdge(centerPoint))
                {
                    lineSegmentInsideGeometry.Add(currentLineSegment2D);
                }
            }
            if (!intersections.Last().Equals(lineSegment2DSegment.Point2))
            {
                if (IsPointInside(lineSegment2DSegment.Point2) || IsPointOnEdge(lineSegment2DSegment.Point2))
                {
                    var lastPoint = lineSegment2DSegment.Point2;
                    currentLineSegment2D = LineSegment2D.NewLineSegment().Point1(intersections.Last()).Point2(lastPoint);
                    centerPoint = currentLineSegment2D.GetCenter();
                    if (IsPointInside(centerPoint) || IsPointOnEdge(centerPoint))
                    {
                        lineSegmentInsideGeometry.Add(currentLineSegment2D);
                    }
                }
            }
            return lineSegmentInsideGeometry;
        }
    }
}
