/*
 * Splits one FEM line result into consecutive pieces at points where other plates, line supports
 * and point supports meet either an edge of a cover element or a line support. Each public
 * overload first builds a set of cut distances along its line that holds 0 and the result length.
 * It then sorts them and slices the result between neighbouring cuts with
 * FEMResultToFEMResultByElement. The private GetNewXList overloads gather the cuts from per-kind
 * helpers: collinear endpoints, crossings found by TElement, and point-support positions. The
 * class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Common.Math.Comparer;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults;

public class DivideFEMResult
{
    /// <summary>
    /// Edge overload: the line is edge femResult.LineIndex of the element's mark, and the cuts come
    /// from the first GetNewXList overload.
    /// </summary>
    public List<DividedFEMResult> DivideFEMResultToList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
        IEnumerable<ILineSupport> otherLineSupports, IEnumerable<IPointSupport> otherPointSupports,
        IFEMResult femResult, IElementDefinition<ICoverMark> element,
        bool oppositeDirection)
    {
        List<DividedFEMResult> dividedFemResults = [];

        List<double> newXList = GetNewXList(otherElements, otherLineSupports, otherPointSupports, element,
            femResult.LineIndex, femResult);
        // HashSet enumeration order is not guaranteed, so the cuts are sorted before adjacent
        // pairs become segments; the unsorted list is only used for its count.
        List<double> orderedNewXList = [.. newXList.OrderBy(d => d)];

        // Only 0 and the length were collected, so the whole result is sliced from 0 to its length
        // and placed at 0 in either direction. If the length is so small that the comparer merges
        // it with 0, the set holds one entry, the loop below never runs and the list comes back
        // empty.
        if (newXList.Count == 2)
        {
            dividedFemResults.Add(
                new DividedFEMResult(femResult.FEMResultToFEMResultByElement(0, femResult.Length,
                    oppositeDirection), 0));
        }
        else
        {
            for (int i = 1; i < orderedNewXList.Count; i++)
            {
                double x1 = orderedNewXList[i - 1];
                double x2 = orderedNewXList[i];

                // Near-coincident cuts would give an empty slice, so that gap is dropped and the
                // next segment starts at x2.
                if (x2 - x1 <= 0.0001)
                {
                    continue;
                }

                IFEMResult newFemResult =
                    femResult.FEMResultToFEMResultByElement(x1, x2, oppositeDirection);

                // A slice with no line results adds nothing, so there may be fewer segments than
                // cut intervals.
                if (newFemResult.LineResults.Count <= 0)
                {
                    continue;
                }

                // The position is the segment start counted from the end the caller reads from:
                // with length 10 and cuts {0, 4, 10}, the normal direction places [0,4] at 0 and
                // [4,10] at 4, while the opposite direction places [0,4] at 6 and [4,10] at 0.
                double position = oppositeDirection ? femResult.Length - x2 : x1;
                DividedFEMResult dividedFemResult = new(newFemResult, position);

                dividedFemResults.Add(dividedFemResult);
            }
        }

        return dividedFemResults;
    }

    /// <summary>
    /// Line-support overload: the same slicing, but the line is the support's own segment and the
    /// cuts come from the second GetNewXList overload.
    /// </summary>
    public List<DividedFEMResult> DivideFEMResultToList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
        IEnumerable<ILineSupport> otherLineSupports, IEnumerable<IPointSupport> otherPointSupports,
        IFEMResult femResult, ILineSupport support,
        bool oppositeDirection)
    {
        List<DividedFEMResult> dividedFemResults = [];

        List<double> newXList =
            GetNewXList(otherElements, otherLineSupports, otherPointSupports, support, femResult);
        List<double> orderedNewXList = [.. newXList.OrderBy(d => d)];

        // As in the edge overload, the cut set holds 0 and the end, so two entries means nothing
        // was found between them; the result is then kept whole.
        if (newXList.Count == 2)
        {
            dividedFemResults.Add(
                new DividedFEMResult(femResult.FEMResultToFEMResultByElement(0, femResult.Length,
                    oppositeDirection), 0));
        }
        else
        {
            // As in the edge overload, 0 is always in the cut set, so the first segment starts at
            // 0.
            for (int i = 1; i < orderedNewXList.Count; i++)
            {
                double x1 = orderedNewXList[i - 1];
                double x2 = orderedNewXList[i];

                if (x2 - x1 <= 0.0001)
                {
                    continue;
                }

                IFEMResult newFemResult =
                    femResult.FEMResultToFEMResultByElement(x1, x2, oppositeDirection);

                if (newFemResult.LineResults.Count <= 0)
                {
                    continue;
                }

                double position = oppositeDirection ? femResult.Length - x2 : x1;
                DividedFEMResult dividedFemResult = new(newFemResult, position);

                dividedFemResults.Add(dividedFemResult);
            }
        }

        return dividedFemResults;
    }

    /// <summary>
    /// The DoubleComparer makes values it judges equal count once, so one point reported by several
    /// neighbours becomes one cut. 0 goes in first and femResult.Length last, so both ends are
    /// present even when nothing else is found.
    /// </summary>
    private List<double> GetNewXList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
        IEnumerable<ILineSupport> otherLineSupports, IEnumerable<IPointSupport> otherPointSupports,
        IElementDefinition<ICoverMark> element, int lineIndex, IFEMResult femResult)
    {
        HashSet<double> xList = new(new DoubleComparer(6));

        IEdge edge = element.Mark.GetEdge(lineIndex);

        xList.Add(0);

        foreach (IElementDefinition<ICoverMark> otherElement in otherElements)
        {
            // Other elements whose 3D bounding box does not overlap this element's are skipped
            // before the edge-by-edge tests; supports get no such filter.
            if (!element.GetBoundingBox3D().IsIntersecting(otherElement.GetBoundingBox3D()))
            {
                continue;
            }

            IList<double> newXListForOtherElement = GetNewXListForOtherElement(element, edge, otherElement);
            foreach (double newPosition in newXListForOtherElement)
            {
                xList.Add(newPosition);
            }
        }

        foreach (ILineSupport otherLineSupport in otherLineSupports)
        {
            IList<double> newXListForOtherLineSupport =
                GetNewXListForOtherLineSupport(element, edge, otherLineSupport);
            foreach (double newPosition in newXListForOtherLineSupport)
            {
                xList.Add(newPosition);
            }
        }

        foreach (IPointSupport otherPointSupport in otherPointSupports)
        {
            IList<double> newXListForOtherPointSupport =
                GetNewXListForOtherPointSupport(element, femResult, edge, otherPointSupport);

            xList.UnionWith(newXListForOtherPointSupport);
        }

        xList.Add(femResult.Length);

        return [.. xList];
    }

    /// <summary>
    /// Same as the edge overload, but the cuts are measured along the support's segment and other
    /// elements are not filtered by bounding box.
    /// </summary>
    private List<double> GetNewXList(IEnumerable<IElementDefinition<ICoverMark>> otherElements,
        IEnumerable<ILineSupport> otherLineSupports, IEnumerable<IPointSupport> otherPointSupports,
        ILineSupport support, IFEMResult femResult)
    {
        HashSet<double> xList = new(new DoubleComparer(6));

        xList.Add(0);

        foreach (IElementDefinition<ICoverMark> otherElement in otherElements)
        {
            IList<double> newXListForOtherElement = GetNewXListForOtherElement(support, otherElement);
            foreach (double newPosition in newXListForOtherElement)
            {
                xList.Add(newPosition);
            }
        }

        foreach (ILineSupport otherLineSupport in otherLineSupports)
        {
            IList<double> newXListForOtherLineSupport =
                GetNewXListForOtherLineSupport(support, otherLineSupport);
            foreach (double newPosition in newXListForOtherLineSupport)
            {
                xList.Add(newPosition);
            }
        }

        foreach (IPointSupport otherPointSupport in otherPointSupports)
        {
            IList<double> newXListForOtherPointSupport =
                GetNewXListForOtherPointSupport(support, femResult, otherPointSupport);
            foreach (double newPosition in newXListForOtherPointSupport)
            {
                xList.Add(newPosition);
            }
        }

        xList.Add(femResult.Length);

        return [.. xList];
    }

    /// <summary>
    /// Returns the distances from the edge start at which the other element's straight outer and
    /// hole edges touch this edge; a non-line edge yields nothing. A collinear edge adds those of
    /// its endpoints that lie on this edge, and any other edge goes to TElement, which may add one
    /// crossing. Arc edges of the other element are ignored.
    /// </summary>
    private IList<double> GetNewXListForOtherElement(IElementDefinition<ICoverMark> element, IEdge edge,
        IElementDefinition<ICoverMark> otherElement)
    {
        List<double> xList = [];

        if (edge.EdgeType == EdgeType.Line)
        {
            LineSegment3D lineSegment3D = edge.GetLineSegment3D(element);
            Plane plane = element.Element.GetPlane();
            Plane otherPlane = otherElement.Element.GetPlane();
            double length = lineSegment3D.GetLength();

            IEnumerable<IGeometry> geometries = otherElement.Mark.GetGeometries();
            foreach (IGeometry geometry in geometries)
            {
                IEnumerable<IEdge> edges = geometry.OuterGeometry.Edges;
                foreach (IEdge outerEdge in edges)
                {
                    if (outerEdge.EdgeType != EdgeType.Line)
                    {
                        continue;
                    }

                    LineSegment3D lineSegment3D2 = outerEdge.GetLineSegment3D(otherElement);

                    // Collinear means both segments lie on the same infinite 3D line within the
                    // default tolerance. Each endpoint is then tested alone: on an edge from
                    // (0,0,0) to (8,0,0), an edge from (2,0,0) to (5,0,0) adds 2 and 5, and one
                    // from (6,0,0) to (12,0,0) adds only 6.
                    if (lineSegment3D.Get3DLine().Equals(lineSegment3D2.Get3DLine()).ToleranceDefault())
                    {
                        if (lineSegment3D.IsOnSegment(lineSegment3D2.Point1).ToleranceDefault())
                        {
                            xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point1).GetLength());
                        }

                        if (lineSegment3D.IsOnSegment(lineSegment3D2.Point2).ToleranceDefault())
                        {
                            xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point2).GetLength());
                        }
                    }
                    else
                    {
                        TElement(element, edge, otherElement, xList, lineSegment3D, plane, otherPlane, outerEdge,
                            lineSegment3D2);
                    }
                }

                // Hole contours go through the same tests, so an opening inside the other element
                // also creates cuts.
                IEnumerable<IContour> holes = geometry.Holes;
                foreach (IContour hole in holes)
                {
                    IEnumerable<IEdge> holeEdges = hole.Edges;

                    foreach (IEdge holeEdge in holeEdges)
                    {
                        if (holeEdge.EdgeType != EdgeType.Line)
                        {
                            continue;
                        }

                        LineSegment3D lineSegment3D2 = holeEdge.GetLineSegment3D(otherElement);

                        if (lineSegment3D.Get3DLine().Equals(lineSegment3D2.Get3DLine()).ToleranceDefault())
                        {
                            if (lineSegment3D.IsOnSegment(lineSegment3D2.Point1).ToleranceDefault())
                            {
                                xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point1).GetLength());
                            }

                            if (lineSegment3D.IsOnSegment(lineSegment3D2.Point2).ToleranceDefault())
                            {
                                xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point2).GetLength());
                            }
                        }
                        else
                        {
                            TElement(element, edge, otherElement, xList, lineSegment3D, plane, otherPlane, holeEdge,
                                lineSegment3D2);
                        }
                    }
                }
            }
        }

        return xList;
    }

    /// <summary>
    /// For a line support only collinear edges of the other element count; crossings are not
    /// checked.
    /// </summary>
    private IList<double> GetNewXListForOtherElement(ILineSupport support,
        IElementDefinition<ICoverMark> otherElement)
    {
        List<double> xList = [];

        LineSegment3D lineSegment3D = support.Get3DLineSegment();

        IEnumerable<IGeometry> geometries = otherElement.Mark.GetGeometries();
        foreach (IGeometry geometry in geometries)
        {
            IEnumerable<IEdge> edges = geometry.OuterGeometry.Edges;
            foreach (IEdge outerEdge in edges)
            {
                if (outerEdge.EdgeType != EdgeType.Line)
                {
                    continue;
                }

                LineSegment3D lineSegment3D2 = outerEdge.GetLineSegment3D(otherElement);

                if (!lineSegment3D.Get3DLine().Equals(lineSegment3D2.Get3DLine()).ToleranceDefault())
                {
                    continue;
                }

                if (lineSegment3D.IsOnSegment(lineSegment3D2.Point1).ToleranceDefault())
                {
                    xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point1).GetLength());
                }

                if (lineSegment3D.IsOnSegment(lineSegment3D2.Point2).ToleranceDefault())
                {
                    xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point2).GetLength());
                }
            }

            IEnumerable<IContour> holes = geometry.Holes;
            foreach (IContour hole in holes)
            {
                IEnumerable<IEdge> holeEdges = hole.Edges;

                foreach (IEdge holeEdge in holeEdges)
                {
                    if (holeEdge.EdgeType != EdgeType.Line)
                    {
                        continue;
                    }

                    LineSegment3D lineSegment3D2 = holeEdge.GetLineSegment3D(otherElement);

                    if (!lineSegment3D.Get3DLine().Equals(lineSegment3D2.Get3DLine()).ToleranceDefault())
                    {
                        continue;
                    }

                    if (lineSegment3D.IsOnSegment(lineSegment3D2.Point1).ToleranceDefault())
                    {
                        xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point1).GetLength());
                    }

                    if (lineSegment3D.IsOnSegment(lineSegment3D2.Point2).ToleranceDefault())
                    {
                        xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point2).GetLength());
                    }
                }
            }
        }

        return xList;
    }

    /// <summary>
    /// Cuts arise only when the edge and the support lie on one 3D line; each support endpoint on
    /// the edge then adds its distance from the edge start.
    /// </summary>
    private IList<double> GetNewXListForOtherLineSupport(IElementDefinition<ICoverMark> element, IEdge edge,
        ILineSupport otherSupport)
    {
        List<double> xList = [];

        if (edge.EdgeType != EdgeType.Line)
        {
            return xList;
        }

        LineSegment3D lineSegment3D = edge.GetLineSegment3D(element);
        LineSegment3D lineSegment3D2 = otherSupport.Get3DLineSegment();

        if (!lineSegment3D.Get3DLine().Equals(lineSegment3D2.Get3DLine()).ToleranceDefault())
        {
            return xList;
        }

        if (lineSegment3D.IsOnSegment(lineSegment3D2.Point1).ToleranceDefault())
        {
            xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point1).GetLength());
        }

        if (lineSegment3D.IsOnSegment(lineSegment3D2.Point2).ToleranceDefault())
        {
            xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point2).GetLength());
        }

        return xList;
    }

    /// <summary>
    /// There is no collinearity test here, so an endpoint of the other support lying on this
    /// segment is a cut even when that support runs in another direction.
    /// </summary>
    private IList<double> GetNewXListForOtherLineSupport(ILineSupport support, ILineSupport otherSupport)
    {
        List<double> xList = [];

        LineSegment3D lineSegment3D = support.Get3DLineSegment();
        LineSegment3D lineSegment3D2 = otherSupport.Get3DLineSegment();

        if (lineSegment3D.IsOnSegment(lineSegment3D2.Point1).ToleranceDefault())
        {
            xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point1).GetLength());
        }

        if (lineSegment3D.IsOnSegment(lineSegment3D2.Point2).ToleranceDefault())
        {
            xList.Add(new Point3D(lineSegment3D.Point1, lineSegment3D2.Point2).GetLength());
        }

        return xList;
    }

    /// <summary>
    /// A point support on the edge adds its own distance from the edge start.
    /// </summary>
    private IList<double> GetNewXListForOtherPointSupport(IElementDefinition<ICoverMark> element,
        IFEMResult femResult, IEdge edge, IPointSupport otherSupport)
    {
        List<double> xList = [];

        if (edge.EdgeType != EdgeType.Line)
        {
            return xList;
        }

        LineSegment3D lineSegment3D = edge.GetLineSegment3D(element);
        Point3D point3D = otherSupport.Position;

        if (lineSegment3D.IsOnSegment(point3D).ToleranceDefault())
        {
            xList.Add(new Point3D(lineSegment3D.Point1, point3D).GetLength());
        }

        return xList;
    }

    /// <summary>
    /// A point support on the line adds line-result placements instead of its own distance. The
    /// placements are read in strides of three from index 2.
    /// </summary>
    private IList<double> GetNewXListForOtherPointSupport(ILineSupport support, IFEMResult femResult,
        IPointSupport otherSupport)
    {
        List<double> xList = [];

        LineSegment3D lineSegment3D = support.Get3DLineSegment();
        Point3D point3D = otherSupport.Position;

        if (lineSegment3D.IsOnSegment(point3D).ToleranceDefault())
        {
            double length = new Point3D(lineSegment3D.Point1, point3D).GetLength();

            // At the start of the line the cut is Placement[2]. If that is within 0.1 of the start
            // and there are at least six results, Placement[5] is used instead: placements 0,
            // 0.05, 0.05, 0.05, 0.5, 0.9 give 0.9.
            if (length <= 0.0001)
            {
                if (femResult.LineResults[2].Placement <= 0.1 && femResult.LineResults.Count >= 6)
                {
                    xList.Add(femResult.LineResults[5].Placement);
                }
                else
                {
                    xList.Add(femResult.LineResults[2].Placement);
                }
            }

            // This mirrors the start case from the far end, using Placement[Count-3], or
            // Placement[Count-6] when the former is within 0.1 of the length. Both cases fire for
            // one support only if the length is at most 0.0002.
            if (length >= femResult.Length - 0.0001)
            {
                if (femResult.LineResults.Count >= 6
                    && femResult.Length - femResult.LineResults[femResult.LineResults.Count - 3].Placement <= 0.1)
                {
                    xList.Add(femResult.LineResults[femResult.LineResults.Count - 6].Placement);
                }
                else
                {
                    xList.Add(femResult.LineResults[femResult.LineResults.Count - 3].Placement);
                }
            }

            // Interior matches: i runs 2, 5, 8, ... while i < Count - 3, which keeps i + 3 inside
            // the list. When the support's distance equals Placement[i] within 0.0001, the
            // placements at i - 2 and i + 3 are added, so with nine results and a match at index 5
            // the cuts are Placement[3] and Placement[8]. A support matching no such placement
            // adds no interior cut.
            for (int i = 2; i < femResult.LineResults.Count - 3; i += 3)
            {
                if (length > femResult.LineResults[i].Placement - 0.0001 &&
                    length < femResult.LineResults[i].Placement + 0.0001)
                {
                    xList.Add(femResult.LineResults[i - 2].Placement);
                    xList.Add(femResult.LineResults[i + 3].Placement);
                }
            }
        }

        return xList;
    }

    /// <summary>
    /// Adds the point where a non-collinear edge of the other element crosses this edge. The planes
    /// must differ, the whole edge must lie in the other element's plane, and the two infinite
    /// lines must intersect. The intersection must also fall on both edges, tested in each
    /// element's own 2D coordinates. The cut is its distance from the edge start.
    /// </summary>
    private static void TElement(IElementDefinition<ICoverMark> element, IEdge edge,
        IElementDefinition<ICoverMark> otherElement, List<double> xList, LineSegment3D lineSegment,
        Plane plane, Plane otherPlane, IEdge otherEdge, LineSegment3D otherLineSegment3D)
    {
        // Crossings between coplanar elements are not added; for them only the collinear test
        // yields cuts.
        if (otherPlane.Equals(plane))
        {
            return;
        }

        if (!otherPlane.IsPointOnPlane(lineSegment.Point1, 5) ||
            !otherPlane.IsPointOnPlane(lineSegment.Point2, 5))
        {
            return;
        }

        Point3D? intersection = lineSegment.Get3DLine().GetIntersection(otherLineSegment3D.Get3DLine());

        // Without an intersection point there is no crossing to add.
        if (intersection == null)
        {
            return;
        }

        Point2D location = element.TransformGlobalToLocal(intersection);
        Point2D otherLocation = otherElement.TransformGlobalToLocal(intersection);

        if (edge.IsPointOnEdge(location) && otherEdge.IsPointOnEdge(otherLocation))
        {
            xList.Add(new Point3D(lineSegment.Point1, intersection).GetLength());
        }
    }
}
