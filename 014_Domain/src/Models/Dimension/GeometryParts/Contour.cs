/*
 * Holds a closed shape as a sequence of edges and answers geometry questions by asking each edge
 * and combining the answers, using any-match tests, set unions, running minimum and maximum, or
 * flattened lists. Transform methods either replace Edges with the results of each edge's
 * transform or rely on each edge changing itself, and return this so calls can be chained. Area,
 * orientation and statical moment go through ContourCalculator. Inside tests first check the
 * bounding box, then use a ray test built from the edges. The line-clipping methods collect
 * positions along a line in a tolerance-sorted set, then turn consecutive values into segments.
 */
using Common.ExtensionMethods.Geometry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Geometry.LineRayCalculations;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Math.Comparer;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts.LineRay;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Models.Dimension.GeometryParts
{
    /// <summary>
    /// This models describes the contour. 
    /// <para>A contour consist of multiple <see cref="Edges"/>.</para>
    /// </summary>
    public class Contour : IContour
    {

        /// <summary>
        /// A contour consist of multiple <see cref="Edges"/>.
        /// </summary> 
        public IEnumerable<IEdge> Edges
        {
            get;
            set;
        } = Enumerable.Empty<IEdge>();

        /// <summary>
        /// Basic constructor
        /// </summary>
        public Contour()
        {
        }

        /// <summary>
        /// Constructor with edges
        /// </summary>
        /// <param name="edges"></param>
        public Contour(IEnumerable<IEdge> edges)
        {
            // The sequence is stored as given, not copied, so a lazy enumerable passed here is
            // evaluated again on every access to Edges.
            Edges = edges;
        }

        /// <summary>
        /// Constructor with DTO
        /// </summary>
        /// <param name="dto"></param>
        public Contour(ContourDto dto)
        {
            // ToList materializes the edges once; a lazy Select would create new Edge objects on
            // every enumeration, and in-place changes such as Scale or MirrorX would then be lost.
            Edges = dto.Edges.Select(edgeDto => new Edge(edgeDto)).ToList();
        }

        public IContour Rotate(double angle)
        {
            // Angles smaller than 1e-6 in magnitude leave the edges untouched and return this at
            // once.
            if (Math.Abs(angle) < Math.Pow(10, -6))
            {
                return this;
            }
            // Edges is replaced by the rotated edges, materialized with ToList so later
            // enumerations see the same objects.
            Edges = Edges.Select(edge => edge.Rotate(angle)).ToList();
            return this;
        }

        public IContour Add(Point2D offsetPoint)
        {
            // Each edge's Add result replaces the old edge; Subtract below follows the same
            // pattern.
            Edges = Edges.Select(edge => edge.Add(offsetPoint)).ToList();
            return this;
        }

        public IContour Subtract(Point2D offsetPoint)
        {
            Edges = Edges.Select(edge => edge.Subtract(offsetPoint)).ToList();
            return this;
        }

        /// <summary>
        /// Get all unique points
        /// <para>This method ignore the number of decimal and decimal tolerance</para>
        /// <para>Use <see cref="Point2D.Round"/> method, if desire to set the number of decimals</para>
        /// </summary>
        /// <returns></returns>
        public HashSet<Point2D> GetUniquePoints()
        {
            // The comparer decides which points are duplicates, so an endpoint shared by two
            // neighboring edges is kept once when the comparer treats both copies as equal.
            HashSet<Point2D> result = new HashSet<Point2D>(new Point2DComparer());
            result.UnionWith(Edges.SelectMany(x => x.GetUniquePoints()));
            return result;
        }

        /// <summary>
        /// Get all unique X values for points
        /// </summary>
        /// <returns></returns>
        public HashSet<double> GetUniqueXPoints()
        {
            // A plain HashSet<double> uses exact equality, so X values that differ only by
            // rounding noise stay as separate entries; GetUniqueYPoints behaves the same way.
            HashSet<double> result = new HashSet<double>();
            foreach (IEdge edge in Edges)
            {
                result.UnionWith(edge.GetUniqueXPoints());
            }
            return result;
        }

        /// <summary>
        /// Get all unique Y values for points
        /// </summary>
        /// <returns></returns>
        public HashSet<double> GetUniqueYPoints()
        {
            HashSet<double> result = new HashSet<double>();
            foreach (IEdge edge in Edges)
            {
                result.UnionWith(edge.GetUniqueYPoints());
            }
            return result;
        }

        public IContour Scale(double scalingFactor)
        {
            foreach (IEdge edge in Edges)
            {
                // The return value of edge.Scale is not used, so the result depends on each edge
                // changing itself; Edges itself is not replaced.
                edge.Scale(scalingFactor);
            }
            return this;
        }

        public IContour ScaleToSize(Point2D size)
        {
            // The target size is compared with the maximum coordinates rather than the
            // bounding-box width and height. The smaller factor keeps the aspect ratio: a maximum
            // of (200, 100) and a size of (100, 100) give factors 0.5 and 1, so the contour is
            // scaled by 0.5.
            Point2D maximum = GetMaximumSizesXY();
            double scalingFactorX = size.X / maximum.X;
            double scalingFactorY = size.Y / maximum.Y;
            Scale(Math.Min(scalingFactorX, scalingFactorY));
            return this;
        }

        public bool IsPointOnEdge(Point2D point)
        {
            // Any stops at the first edge that reports a match; the other point tests below work
            // the same way, each calling the edge method of the same name.
            return Edges.Any(edge => edge.IsPointOnEdge(point));
        }

        public bool IsPointOnEdge(Point2D point, double tolerance)
        {
            return Edges.Any(edge => edge.IsPointOnEdge(point, tolerance));
        }

        public bool IsPointOnEdgeStartOrEndPoint(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnEdgeStartOrEndPoint(point));
        }

        public bool IsPointOnEdgeWithEdgeConnection(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnEdgeWithEdgeConnection(point));
        }

        public bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point));
        }

        public IContour TransformToOtherLocalSystem(Quaternion current, Point3D currentPoint, Quaternion newRotation,
            Point3D newPoint)
        {
            foreach (IEdge edge in Edges)
            {
                // Each edge is transformed by its own method; the return value is not used, and
                // Edges keeps the same edge objects.
                edge.TransformToOtherLocalSystem(current, currentPoint, newRotation, newPoint);
            }
            return this;
        }

        public bool IsPointOnNotJoinedPoint(Point2D point)
        {
            return Edges.Any(edge => edge.IsPointOnNotJoinedPoint(point));
        }

        public bool IsLineSegmentIntersecting(LineSegment2D lineSegment, int decimalTolerance)
        {
            return Edges.Any(edge => edge.IsLineSegmentIntersecting(lineSegment, decimalTolerance));
        }

        public bool HasEdgeConnection()
        {
            return Edges.Any(edge => edge.HasEdgeConnection());
        }

        public int NumberOfGivenEdgeConnectionInContour(Guid selectedEdgeConnection)
        {
            // Edges are matched on EdgeConnectionType. Because NumberOfEdgeConnections treats
            // Guid.Empty as no connection, passing Guid.Empty here counts the edges without a
            // connection.
            int result = 0;
            foreach (IEdge edge in Edges)
            {
                if (selectedEdgeConnection == edge.EdgeConnectionType)
                {
                    result++;
                }
            }
            return result;
        }

        public IEnumerable<LineSegment2D> GetLineSegmentOnContour(LineSegment2D lineSegment2DSegment,
            bool includeParallelLineSegmentIntersections)
        {
            // Positions along this line are lambda values; every point found below is turned into
            // a lambda so all points can be sorted along one axis.
            Line2D line = lineSegment2DSegment.GetLine();

            // Sorted set of the lambda values along the line
            SortedSet<double> linePoints = new SortedSet<double>(Comparer<double>.Create((a, b)
                => new DoubleComparer(6).Equals(a, b) ? 0 : a.CompareTo(b)));

            // Addinside point to sorted list
            if (IsPointInside(lineSegment2DSegment.Point1))
            {
                // A segment end point is used only when it lies inside the contour, boundary
                // included; an end point outside contributes nothing.
                linePoints.Add(line.GetLambdaToNearestPoint(lineSegment2DSegment.Point1));
            }
            if (IsPointInside(lineSegment2DSegment.Point2))
            {
                linePoints.Add(line.GetLambdaToNearestPoint(lineSegment2DSegment.Point2));
            }

            // Add all line intersections to sorted list
            foreach (Point2D lineSegmentIntersection in Edges
                .Where(x => x.EdgeType == EdgeType.Line)
                .Select(edge => edge.GetLineSegment()
                    .GetIntersection(lineSegment2DSegment).ToleranceDefault())
                .Where(lineSegmentIntersection => lineSegmentIntersection != null))
            {
                linePoints.Add(line.GetLambdaToNearestPoint(lineSegmentIntersection));
            }

            // Select all parallel lines, and add the intersection points - if desired
            if (includeParallelLineSegmentIntersections)
            {
                foreach (var edge in Edges.Where(x => x.EdgeType == EdgeType.Line))
                {
                    IList<Point2D> parallelLinesIntersections = edge.GetLineSegment()
                        .GetIntersection(lineSegment2DSegment).OnlyParallelIntersections().ToleranceDefault();
                    // Only a result with exactly two points is used, and both points are added as
                    // lambdas.
                    if (parallelLinesIntersections.Count == 2)
                    {
                        foreach (var parallelLinesIntersection in parallelLinesIntersections)
                        {
                            linePoints.Add(line.GetLambdaToNearestPoint(parallelLinesIntersection));
                        }
                    }
                }
            }

            // Create a line segment between each pair of consecutive lambda values
            List<LineSegment2D> result = new List<LineSegment2D>();
            // Each pair of consecutive sorted lambdas becomes one segment, so n values give n - 1
            // segments. For example {0, 0.4, 1} gives [0, 0.4] and [0.4, 1]. Fewer than two values
            // give an empty result.
            double[] array = linePoints.ToArray();
            for (int i = 0; i < array.Length - 1; i++)
            {
                Point2D point1 = line.GetPointOnLine(array[i]);
                Point2D point2 = line.GetPointOnLine(array[i + 1]);
                result.Add(LineSegment2D.NewLineSegment().Point1(point1).Point2(point2));
            }

            return result;
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            // The box is built from the running minimum and maximum over all edges.
            return new BoundingBox2D(GetMinimumSizesXY(), GetMaximumSizesXY());
        }

        public Point2D GetMaximumSizesXY()
        {
            // Starting at MinValue lets the first edge's maximum replace it; with no edges the
            // result stays (MinValue, MinValue). The return value of MaximumSize is not used, so
            // result must change in place.
            Point2D result = new Point2D(double.MinValue, double.MinValue);
            foreach (IEdge edge in Edges)
            {
                result.MaximumSize(edge.GetMaximumSizesXY());
            }

            return result;
        }

        public Point2D GetMinimumSizesXY()
        {
            // With no edges this stays (MaxValue, MaxValue), so an empty contour gives an inverted
            // bounding box.
            Point2D result = new Point2D(double.MaxValue, double.MaxValue);
            foreach (IEdge edge in Edges)
            {
                result.MinimumSize(edge.GetMinimumSizesXY());
            }

            return result;
        }

        public Common.Geometry.Builder.Line.IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point)
        {
            // The builder gets the Edges sequence as it is at call time.
            return new EdgeLineRayOperations(point, Edges);
        }

        public IContour MirrorX()
        {
            foreach (IEdge edge in Edges)
            {
                // Each edge mirrors itself and the return value is not used; MirrorY and Round
                // below follow the same pattern.
                edge.MirrorX();
            }
            return this;
        }

        public IContour MirrorY()
        {
            foreach (IEdge edge in Edges)
            {
                edge.MirrorY();
            }
            return this;
        }

        public IContour Round(int decimalTolerance)
        {
            foreach (IEdge edge in Edges)
            {
                edge.Round(decimalTolerance);
            }
            return this;
        }

        public IEnumerable<LineSegment2D> ToLineSegments()
        {
            List<LineSegment2D> result = new List<LineSegment2D>();
            foreach (IEdge edge in Edges)
            {
                // Each edge supplies its own segments, which are appended in edge order.
                result.AddRange(edge.ToLineSegments());
            }

            return result;
        }

        public IContour DeepCopy()
        {
            // Each edge is deep-copied, so changing the copy leaves this contour's edges
            // untouched.
            return new Contour
            {
                Edges = Edges.Select(edge => edge.DeepCopy()).ToList()
            };
        }

        public IContour ShallowCopy()
        {
            // MemberwiseClone shares the same Edges reference, so in-place edge changes made
            // through either object show in both, while assigning a new Edges on one object does
            // not affect the other.
            return (IContour)MemberwiseClone();
        }

        /// <summary>
        /// This method does not use the contour's state. A null max1 returns max2 itself, not a
        /// copy; otherwise max1 is copied first so it is not changed. GetMinimumPoint2D works the
        /// same way.
        /// </summary>
        public Point2D GetMaximumPoint2D(Point2D max1, Point2D max2)
        {
            if (max1 == null)
            {
                return max2;
            }
            return max1.DeepCopy().MaximumSize(max2);
        }

        public Point2D GetMinimumPoint2D(Point2D min1, Point2D min2)
        {
            if (min1 == null)
            {
                return min2;
            }
            return min1.DeepCopy().MinimumSize(min2);
        }

        public bool IsPointInsideNotOnEdge(Point2D point)
        {
            // The default of 6 decimals becomes a tolerance of 1e-6.
            return IsPointInsideNotOnEdge(point, 6);
        }

        public bool IsPointInsideNotOnEdge(Point2D point, int decimalTolerance)
        {
            // Decimal places become a distance tolerance of 10^-n; for example, 3 becomes 0.001.
            return IsPointInsideNotOnEdge(point, Math.Pow(10, -decimalTolerance));
        }

        public bool IsPointInsideNotOnEdge(Point2D point, double tolerance)
        {
            // With &&, the ray test runs only when the point passes the bounding-box check. The
            // IsInsideNotOn call is what separates this method from IsPointInside.
            return this.IsPointInsideBox(point, tolerance) &&
                                LineRayOperations().IsInsideNotOn(point).Tolerance(tolerance);
        }

        public bool IsPointInside(Point2D point)
        {
            return IsPointInside(point, 6);
        }

        public bool IsPointInside(Point2D point, int decimalTolerance)
        {
            return IsPointInside(point, Math.Pow(10, -decimalTolerance));
        }

        public bool IsPointInside(Point2D point, double tolerance)
        {
            // Same two-step test as IsPointInsideNotOnEdge, but using the IsInside ray call.
            return this.IsPointInsideBox(point, tolerance) &&
                                LineRayOperations().IsInside(point).Tolerance(tolerance);
        }

        /// <summary>
        /// Get the number of edge connections in contour
        /// </summary>
        /// <returns></returns>
        public int NumberOfEdgeConnections()
        {
            // Any edge whose connection type is not Guid.Empty counts as one connection.
            return Edges.Count(edge => edge.EdgeConnectionType != Guid.Empty);
        }

        public Point2D StaticalMoment(bool hole)
        {
            // A fresh calculator is built from this contour on each call, and the hole flag is
            // passed on unchanged.
            ContourCalculator contourCalculator = new ContourCalculator(this);
            return contourCalculator.StaticalMoment(hole);
        }

        public double Area()
        {
            // First throws on a contour with no edges. Only the first edge is checked for a
            // circle: with radius 2 the area is about 12.566, and any other edges are ignored.
            IEdge startEdge = Edges.First();
            if (startEdge.EdgeType == EdgeType.Circle)
            {
                return Math.PI * Math.Pow(startEdge.Radius, 2);
            }

            ContourCalculator contourCalculator = new ContourCalculator(this);
            // Non-circle contours are measured by the calculator, with false passed as its flag.
            return contourCalculator.Area(false);
        }

        public bool Clockwise()
        {
            ContourCalculator contourCalculator = new ContourCalculator(this);
            return contourCalculator.Clockwise();
        }

        public bool IsCircle()
        {
            // A circle contour has exactly one edge, and that edge is of type Circle.
            List<IEdge> edges = Edges.ToList();
            return edges.Count == 1 && edges[0].EdgeType == EdgeType.Circle;
        }

        /// <summary>
        /// Get the edge with the following <paramref name="FEMGuid"/>
        /// <para>Else null if edge doesn't exist</para>
        /// </summary>
        /// <param name="FEMGuid"></param>
        /// <returns></returns>
        public IEdge GetEdge(Guid FEMGuid)
        {
            // If several edges share the same FEMGuid, the first one in sequence order is
            // returned.
            return Edges.FirstOrDefault(x => x.FEMGuid == FEMGuid);
        }

        public Contour SplitContour(IEnumerable<IEdge> edges)
        {
            // Clockwise() is called inside the lambda, so it is evaluated against the old Edges
            // while ToList runs, before the assignment. Each edge is deep-copied before splitting,
            // and the split pieces replace Edges.
            Edges = Edges.SelectMany(x => x.DeepCopy().SplitEdge(edges, Clockwise())).ToList();
            return this;
        }

        public void ChangeDirection()
        {
            foreach (var edge in Edges)
            {
                // Within each edge the point order is reversed, and the angles and joined flags
                // are swapped so start and end data stay with the matching points; the order of
                // edges in the contour is not changed.
                edge.Points.Reverse();
                (edge.StartAngle, edge.EndAngle) = (edge.EndAngle, edge.StartAngle);
                (edge.IsStartPointJoined, edge.IsEndPointJoined) = (edge.IsEndPointJoined, edge.IsStartPointJoined);
            }
        }

        /// <summary>
        /// This method will convert the <see cref="Contour"/> to a series of <see cref="LineSegment3D"/>
        /// </summary>
        /// <param name="origin">The orign of the 2D sketch mapped to 3D space</param>
        /// <param name="xAxis">The local xAxis of the 2D sketch mapped to 3D space</param>
        /// <param name="yAxis">The local yAxis of the 2D sketch mapped to 3D space</param>
        /// <returns>
        /// A series of <see cref="LineSegment3D"/>  that are convert from the 2D local coordiante system of this <see cref="Contour"/> to a global 3D space defined by the points origin, x-axis, y-axis
        /// </returns>
        public IEnumerable<LineSegment3D> ConvertTo3DLineSegments(Point3D origin, Point3D xAxis, Point3D yAxis)
        {
            List<LineSegment3D> lineSegment3DList = new List<LineSegment3D>();
            foreach (IEdge edge in Edges)
            {
                // A local point (x, y) maps to origin + x * xAxis + y * yAxis, rounded to 3
                // decimals. With origin (0,0,0), xAxis (1,0,0), yAxis (0,0,1) and start (2,3),
                // this gives (2,0,3). The inputs are deep-copied so they are not changed.
                Point3D p1 = origin.DeepCopy().Add(xAxis.DeepCopy().Scale(edge.GetStartPoint2D().X)).Add(yAxis.DeepCopy().Scale(edge.GetStartPoint2D().Y)).Round(3);
                Point3D p2 = origin.DeepCopy().Add(xAxis.DeepCopy().Scale(edge.GetEndPoint2D().X)).Add(yAxis.DeepCopy().Scale(edge.GetEndPoint2D().Y)).Round(3);
                // Only start and end points are used, so every edge, of any type, becomes one
                // straight segment.
                lineSegment3DList.Add(LineSegment3D.NewLineSegment().Point1(p1).Point2(p2));
            }
            return lineSegment3DList;
        }

        /// <summary>
        /// Convert this contour edges into 3D line segments
        /// </summary>
        /// <param name="elementDefinition"></param>
        /// <returns></returns>
        public IEnumerable<LineSegment3D> ConvertTo3DLineSegments(IElementDefinition<ICoverMark> elementDefinition)
        {
            List<LineSegment3D> lineSegment3DList = new List<LineSegment3D>();
            // Only line edges are converted; edges of other types are left out of the result.
            foreach (IEdge edge in Edges.Where(x => x.EdgeType == EdgeType.Line))
            {
                lineSegment3DList.Add(edge.GetLineSegment3D(elementDefinition));
            }

            return lineSegment3DList;
        }

        /// <summary>
        /// Get a list of lines that are inside the contour
        /// </summary>
        /// <param name="lineSegment2D">The line to check</param>
        /// <returns>A list of lines that are inside contour</returns>
        public IEnumerable<LineSegment2D> GetLineSegmentsInside(ILineSegment2DExtension lineSegment2D)
        {
            // The default DoubleComparer decides which lambda values count as equal, and the set
            // keeps them in ascending order.
            SortedSet<double> lambdaValues = new SortedSet<double>(Comparer<double>.Create((a, b)
                => new DoubleComparer().Equals(a, b) ? 0 : a.CompareTo(b)));

            // Lime and line segment bounding box (Use this to sort out line segments failing)
            Line2D line = lineSegment2D.GetLine();
            BoundingBox2D lineSegmentBoundingBox = line.GetBoundingBox2D();

            // Fill with lambda values
            foreach (IEdge edge in Edges.ToList().Where(x => x.GetBoundingBox2D().IsIntersecting(lineSegmentBoundingBox))
                .Where(x => x.EdgeType != EdgeType.Line || !x.GetDirection().IsParallel(line.Direction, 6)))
            {
                foreach (Point2D intersection in edge.GetIntersection(line).Where(x => x != null))
                {
                    // Each intersection is stored as its 1D position along the line.
                    lambdaValues.Add(line.GetPoint1D(intersection));
                }
            }

            if (lambdaValues.Count == 0)
            {
                // With no crossings, nothing is inside along this line.
                return Enumerable.Empty<LineSegment2D>();
            }

            // Create LineSegment1D list
            List<LineSegment1D> lineSegments1D = new List<LineSegment1D>();
            // The sorted values are paired as enter and leave positions: {a, b, c, d} gives [a, b]
            // and [c, d]. With an odd count the last value has no partner and is dropped.
            for (int i = 0; i + 1 < lambdaValues.Count; i += 2)
            {
                lineSegments1D.Add(LineSegment1D.NewLineSegment()
                    .Point1(lambdaValues.ElementAt(i))
                    .Point2(lambdaValues.ElementAt(i + 1)));
            }

            // Get all parts that are overlap with another line segment 1D
            IEnumerable<LineSegment1D> splitLines = line.Get1DLineSegment(lineSegment2D.GetLineSegment())
                .GetOverlappingParts(lineSegments1D).ToleranceDefault();

            // The 1D intervals are mapped back to 2D segments on the same line.
            return line.GetLineSegments(splitLines);
        }

        /// <summary>
        /// Get all line segments that exclude those on edge of the contour
        /// </summary>
        /// <param name="lineSegment2D"></param>
        /// <returns></returns>
        public IEnumerable<LineSegment2D> GetLineSegmentsInsideExcludingOnEdge(ILineSegment2DExtension lineSegment2D)
        {
            // Only line edges that lie on the same infinite line as the input, within the default
            // tolerance, are collected.
            List<LineSegment2D> linesOnEdge = Edges.Where(x => x.EdgeType == EdgeType.Line).Select(x => x.GetLineSegment())
                .Where(x => x.GetLine().Equals(lineSegment2D.GetLine()).ToleranceDefault()).ToList();
            List<LineSegment2D> insideLines = GetLineSegmentsInside(lineSegment2D).ToList();
            // With no collinear edge, the inside segments are returned unchanged.
            if (linesOnEdge.Count == 0)
            {
                return insideLines;
            }

            List<LineSegment2D> result = new List<LineSegment2D>();
            foreach (var lineSegment2DInside in insideLines)
            {
                // The collinear edge segments are removed from each inside piece, which may split
                // one piece into several or remove it entirely.
                result.AddRange(lineSegment2DInside.RemoveFromThis(linesOnEdge).ToleranceDefault());
            }
            return result;
        }

        /// <summary>
        /// Get all line segments that exclude those on edge connections
        /// </summary>
        /// <param name="lineSegment2D"></param>
        /// <returns></returns>
        public IEnumerable<LineSegment2D> GetLineSegmentsInsideExcludingOnEdgeConnection(ILineSegment2DExtension lineSegment2D)
        {
            // Same as GetLineSegmentsInsideExcludingOnEdge, except that only edges with an edge
            // connection are removed.
            List<LineSegment2D> linesOnEdge = Edges.Where(x => x.EdgeType == EdgeType.Line && x.IsEdgeConnection()).Select(x => x.GetLineSegment())
                .Where(x => x.GetLine().Equals(lineSegment2D.GetLine()).ToleranceDefault()).ToList();
            List<LineSegment2D> insideLines = GetLineSegmentsInside(lineSegment2D).ToList();
            if (linesOnEdge.Count == 0)
            {
                return insideLines;
            }

            List<LineSegment2D> result = new List<LineSegment2D>();
            foreach (var lineSegment2DInside in insideLines)
            {
                result.AddRange(lineSegment2DInside.RemoveFromThis(linesOnEdge).ToleranceDefault());
            }
            return result;
        }

        public ContourDto ConvertToDto()
        {
            // Each edge is cast to Edge, so an IEdge of any other type throws
            // InvalidCastException.
            return new ContourDto
            {
                Edges = Edges.Select(edge => ((Edge)edge).ConvertToDto()).ToList()
            };
        }

        public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D)
        {
            // The comparer merges points reported by more than one edge, such as a line passing
            // through a corner shared by two edges.
            HashSet<Point2D> result = new HashSet<Point2D>(new Point2DComparer());
            foreach (IEdge edge in Edges)
            {
                foreach (var lineSegmentIntersection in edge.GetLineSegmentIntersections(lineSegment2D))
                {
                    result.Add(lineSegmentIntersection);
                }
            }
            return result;
        }

        public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D, double tolerance)
        {
            // The same tolerance is given to both the comparer and each edge, so merging and
            // detection use the same distance.
            HashSet<Point2D> result = new HashSet<Point2D>(new Point2DComparer(tolerance));
            foreach (IEdge edge in Edges)
            {
                foreach (var lineSegmentIntersection in edge.GetLineSegmentIntersections(lineSegment2D, tolerance))
                {
                    result.Add(lineSegmentIntersection);
                }
            }
            return result;
        }

        public Point2D GetCenter()
        {
            // This is the centre of the bounding box, not the area centroid.
            return GetBoundingBox2D().GetCenter();
        }

        public override string ToString()
        {
            // Builds text in the form of a C# object initializer, with each edge's own ToString
            // nested inside.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("new Contour()");
            builder.AppendLine("{");
            builder.AppendLine("\tEdges = new List<IEdge>()");
            builder.AppendLine("\t{");

            bool isFirstIteration = true;
            foreach (var edge in Edges)
            {
                if (!isFirstIteration)
                {
                    // Before each edge after the first, the builder is trimmed with RemoveLastLine
                    // twice and a comma line is appended, so consecutive edges are separated.
                    builder.RemoveLastLine().RemoveLastLine().AppendLine(",");
                }

                using (StringReader reader = new StringReader(edge.ToString()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Every line of the edge text is indented by two tabs to sit inside the
                        // list braces.
                        builder.AppendLine("\t\t" + line);
                    }
                }

                isFirstIteration = false;
            }

            builder.AppendLine("\t}");
            builder.AppendLine("}");
            return builder.ToString();
        }

        public ILineRayGeometry LineRayOperations()
        {
            // The ray geometry is built from the current Edges on each call, so edges changed
            // earlier are taken into account.
            return Edges.CommonGeometry2D();
        }

    }
}
