/*
 * Finds the recesses of an outer contour: the regions between the contour and its bounding box,
 * each bounded by a run of edges that leaves the box boundary and comes back to it. The
 * constructor cuts arcs at quarter angles, rotates the edge list so it starts on the box, and then
 * walks runs from one boundary point to the next. Each run is closed either with one straight line
 * or through a box corner. The walk passes its indices and points to the two Add methods through
 * fields, and degenerate recesses are dropped at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Enum;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Common;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.GeometryParts
{
    public class OuterGeometryOpeningContour
    {
        private readonly IContour outerGeometry;
        private readonly bool isClockWise;
        /// <summary>
        /// IsPointOnEdge pairs this with 0 as the lower bound, so boundary tests match the bounding
        /// box only when the contour's minimum corner sits at the origin.
        /// </summary>
        private readonly Point2D maxSize;
        private readonly IList<IContour> recessContours;
        /// <summary>
        /// The order given by GetCornerPoints decides which corner GetCornerPoint returns when
        /// several qualify.
        /// </summary>
        private readonly IEnumerable<Point2D> cornerPoints;
        /// <summary>
        /// Used only by IsPointOnEdge.
        /// </summary>
        private readonly double tolerance = Math.Pow(10, -4);

        /// <summary>
        /// These fields hold the loop state of CreateRecessesForOuterGeometry and are read by the
        /// Add methods, so those methods make sense only during that walk.
        /// </summary>
        private int startIndexOnEdge;
        private int endIndexOnEdge;
        private Point2D startPointOnEdge;
        private Point2D endPointOnEdge;

        private readonly List<IEdge> outerGeometryEdgesSplitAtArcs;

        /// <summary>
        /// maxSize must be set before SplitContourArcs, because splitting and reordering both call
        /// IsPointOnEdge.
        /// </summary>
        public OuterGeometryOpeningContour(IContour outerGeometry)
        {
            this.outerGeometry = outerGeometry;

            cornerPoints = outerGeometry.GetBoundingBox2D().GetCornerPoints();
            isClockWise = outerGeometry.Clockwise();
            maxSize = outerGeometry.GetMaximumSizesXY();

            outerGeometryEdgesSplitAtArcs = SplitContourArcs().Edges.ToList();

            recessContours = new List<IContour>();
            CreateRecessesForOuterGeometry();

            // Since && binds tighter than ||, the area test below 1e-6 applies on its own.
            // Decrementing i after RemoveAt re-checks the element that shifted into slot i.
            for (int i = 0; i < recessContours.Count; i++)
            {
                IContour currContour = recessContours[i];
                if (currContour.Edges.Count() < 2
                    && currContour.Edges.First().EdgeType != EdgeType.Circle
                    || currContour.Area() < Math.Pow(10, -6))
                {
                    recessContours.RemoveAt(i);
                    i--;
                }
            }
        }

        public IEnumerable<IContour> GetOpeningOuterGeometryContours()
        {
            return recessContours;
        }

        /// <summary>
        /// For each edge starting on the box, scans forward for the first edge ending on the box at
        /// a different point, and the edges between form one recess. Runs never wrap past the end
        /// of the list, which is why the list is rotated first. Setting startIndexOnEdge to
        /// endIndexOnEdge lets the outer increment resume after the run.
        /// </summary>
        private void CreateRecessesForOuterGeometry()
        {
            for (startIndexOnEdge = 0; startIndexOnEdge < outerGeometryEdgesSplitAtArcs.Count; startIndexOnEdge++)
            {
                startPointOnEdge = outerGeometryEdgesSplitAtArcs[startIndexOnEdge].GetStartPoint2D();
                if (IsPointOnEdge(startPointOnEdge))
                {
                    for (endIndexOnEdge = startIndexOnEdge; endIndexOnEdge < outerGeometryEdgesSplitAtArcs.Count; endIndexOnEdge++)
                    {
                        endPointOnEdge = outerGeometryEdgesSplitAtArcs[endIndexOnEdge].GetEndPoint2D();
                        if (IsPointOnEdge(endPointOnEdge) && !startPointOnEdge.Equals(endPointOnEdge))
                        {
                            // When IsAnyZero reports the start-to-end direction as axis-aligned,
                            // one straight line closes the run; otherwise the closing path turns
                            // at a box corner.
                            if (Line2D.NewLine().StartPoint(startPointOnEdge).EndPoint(endPointOnEdge).GetDirection().IsAnyZero())
                            {
                                AddRecessForStartEndSameLine();
                            }
                            else
                            {
                                AddRecessForStartEndNotSameLine();
                            }
                            startIndexOnEdge = endIndexOnEdge;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the run with a line from the last end point back to the first start point, then
        /// removes an edge whenever it equals the edge after it.
        /// </summary>
        private void AddRecessForStartEndSameLine()
        {
            List<IEdge> recessEdges = new List<IEdge>();

            for (var j = startIndexOnEdge; j < endIndexOnEdge + 1; j++)
            {
                recessEdges.Add(outerGeometryEdgesSplitAtArcs[j]);
            }

            // For a single arc, the arc is added a second time before the closing line, and the
            // equal neighbours are then collapsed.
            if (startIndexOnEdge == endIndexOnEdge && outerGeometryEdgesSplitAtArcs[startIndexOnEdge].EdgeType == EdgeType.Arc)
            {
                recessEdges.Add(outerGeometryEdgesSplitAtArcs[startIndexOnEdge]);
                recessEdges.Add(new Edge
                {
                    EdgeType = EdgeType.Line,
                    Points = new List<Point2D> { outerGeometryEdgesSplitAtArcs[endIndexOnEdge].GetEndPoint2D(), outerGeometryEdgesSplitAtArcs[startIndexOnEdge].GetStartPoint2D() }
                });

                for (int j = 0; j < recessEdges.Count - 1; j++)
                {
                    if (recessEdges[j].Equals(recessEdges[j + 1]))
                    {
                        recessEdges.RemoveAt(j);
                    }
                }
                recessContours.Add(new Contour(recessEdges));
                return;
            }

            recessEdges.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D> { outerGeometryEdgesSplitAtArcs[endIndexOnEdge].GetEndPoint2D(), outerGeometryEdgesSplitAtArcs[startIndexOnEdge].GetStartPoint2D() }
            });

            for (int j = 0; j < recessEdges.Count - 1; j++)
            {
                if (recessEdges[j].Equals(recessEdges[j + 1]))
                {
                    recessEdges.RemoveAt(j);
                }
            }
            recessContours.Add(new Contour(recessEdges));
        }

        /// <summary>
        /// Closes the run with two lines, from the end point to a box corner and from that corner
        /// back to the start point.
        /// </summary>
        private void AddRecessForStartEndNotSameLine()
        {
            List<IEdge> recessEdges = new List<IEdge>();

            for (var j = startIndexOnEdge; j < endIndexOnEdge + 1; j++)
            {
                recessEdges.Add(outerGeometryEdgesSplitAtArcs[j]);
            }

            var line = Line2D.NewLine().StartPoint(startPointOnEdge).EndPoint(endPointOnEdge);
            Point2D cornerPoint = GetCornerPoint(line);

            if (cornerPoint == null)
                return;

            recessEdges.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D> { endPointOnEdge, cornerPoint }
            });

            recessEdges.Add(new Edge
            {
                EdgeType = EdgeType.Line,
                Points = new List<Point2D> { cornerPoint, startPointOnEdge }
            });

            recessContours.Add(new Contour(recessEdges));
        }

        /// <summary>
        /// Returns the first corner that LocationToLine reports as Right for a clockwise contour,
        /// or as Left otherwise, and null when none qualifies.
        /// </summary>
        private Point2D GetCornerPoint(Line2D line)
        {
            foreach (Point2D cornerPoint in cornerPoints)
            {
                if (isClockWise)
                {
                    if (line.LocationToLine(cornerPoint) != LocationToLine.Right)
                        continue;
                    return cornerPoint;
                }

                if (line.LocationToLine(cornerPoint) == LocationToLine.Left)
                {
                    return cornerPoint;
                }
            }
            return null;
        }

        /// <summary>
        /// Multiples of π/2 are where a circle reaches its leftmost, rightmost, top and bottom
        /// points. Cutting there lets each piece touch the bounding box only at its ends.
        /// </summary>
        private IContour SplitContourArcs()
        {
            List<IEdge> newEdges = new List<IEdge>();
            foreach (IEdge edge in outerGeometry.Edges)
            {
                if (edge.EdgeType == EdgeType.Line)
                {
                    newEdges.Add(edge.DeepCopy());
                }
                else if (edge.EdgeType == EdgeType.Circle)
                {
                    for (double angle = 0; angle < 2 * Math.PI; angle += Math.PI / 2)
                    {
                        newEdges.Add(new Edge
                        {
                            EdgeType = EdgeType.Arc,
                            Points = new List<Point2D> { edge.GetStartPoint2D() },
                            StartAngle = angle,
                            EndAngle = angle + Math.PI / 2,
                            Radius = edge.Radius
                        });
                    }
                    // The break ends the loop, so edges after a circle are not carried over.
                    break;
                }
                else if (edge.EndAngle < edge.StartAngle)
                {
                    // Arcs whose end angle is below their start angle are copied whole.
                    newEdges.Add(edge.DeepCopy());
                }
                else if (IsPointOnEdge(edge.GetStartPoint2D()) && IsPointOnEdge(edge.GetEndPoint2D()))
                {
                    // Kept as the same instance, not a copy.
                    newEdges.Add(edge);
                }
                else
                {
                    double currentStartAngle = edge.StartAngle;
                    // The first multiple of π/2 at or above the start angle. Example: start 0.5
                    // and end 2.0 give the piece 0.5–1.571. The loop then stops at 3.142, and the
                    // tail starts at 3.142−1.571=1.571 and keeps end 2.0.
                    double currentEndAngle = Math.Ceiling(currentStartAngle / (Math.PI / 2)) * Math.PI / 2;
                    bool isSplit = false;
                    while (currentEndAngle < edge.EndAngle)
                    {
                        isSplit = true;
                        IEdge innerEdge = edge.DeepCopy();
                        // A start already on a multiple of π/2 would give a zero-length piece,
                        // which is skipped while the cut angle advances.
                        if (!(Math.Abs(currentStartAngle - currentEndAngle) < Math.Pow(10, -6)))
                        {
                            innerEdge.StartAngle = currentStartAngle;
                            innerEdge.EndAngle = currentEndAngle;
                            if (Math.Pow(10, -6) < innerEdge.GetLength())
                            {
                                newEdges.Add(innerEdge);
                            }
                            currentStartAngle = currentEndAngle;
                        }
                        currentEndAngle += Math.PI / 2;
                    }
                    // A tail is appended only when a part of the arc remains after the last
                    // cut, i.e. the remaining span is not near zero.
                    if (Math.Abs(edge.EndAngle - currentStartAngle) > Math.Pow(10, -6))
                    {
                        IEdge innerEdge = edge.DeepCopy();
                        // Without any cut, the copy keeps its own start angle; after cuts, the
                        // last cut angle is currentEndAngle−π/2.
                        if (isSplit)
                        {
                            innerEdge.StartAngle = currentEndAngle - (Math.PI / 2);
                        }
                        if (Math.Pow(10, -6) < innerEdge.GetLength())
                        {
                            newEdges.Add(innerEdge);
                        }
                    }
                }
            }
            return new Contour
            {
                Edges = ReorderEdgesToStartOnEdge(newEdges)
            };
        }

        /// <summary>
        /// Rotates the list, keeping its cyclic order, so that it begins with a line or arc that
        /// starts on the box; if none does, the list is returned unchanged.
        /// </summary>
        private IEnumerable<IEdge> ReorderEdgesToStartOnEdge(IReadOnlyList<IEdge> edges)
        {
            for (int i = 0; i < edges.Count; i++)
            {
                if (edges[i].EdgeType == EdgeType.Line && IsPointOnEdge(edges[i].Points[0]))
                {
                    return edges.Skip(i).Concat(edges.Take(i));
                }
                if (edges[i].EdgeType == EdgeType.Arc && IsPointOnEdge(edges[i].GetStartPoint2D()))
                {
                    return edges.Skip(i).Concat(edges.Take(i));
                }
            }
            return edges;
        }

        /// <summary>
        /// The other coordinate's range is not checked, so any point on the lines x=0, x=maxSize.X,
        /// y=0 or y=maxSize.Y counts.
        /// </summary>
        private bool IsPointOnEdge(Point2D point)
        {
            if (Math.Abs(point.X) < tolerance) return true;
            if (Math.Abs(point.X - maxSize.X) < tolerance) return true;
            if (Math.Abs(point.Y) < tolerance) return true;
            if (Math.Abs(point.Y - maxSize.Y) < tolerance) return true;
            return false;
        }
    }
}
