/*
 * Moves each line load that is not already inside its assigned cover element onto the element's
 * geometry, and may split it into several parts and add moment loads for the change in moment
 * about the origin. The batch method looks up each load's element by Guid and passes it to the
 * single-load method. That method keeps the load unchanged when there is no element, when the load
 * already lies inside, or when no target segment is found. Otherwise GetLoadLineSegment tries four
 * placement strategies in a fixed order, and MoveLineLoad turns the resulting segments into load
 * parts plus compensation loads. The moments of the result are then compared with the original's,
 * and any mismatch goes to the shared error reporter, which the batch method holds back until all
 * loads are done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Converter.StruXML.Loads;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.Implementations.Converter.StruXML.Loads
{
  public class LineLoadAdjustmentService : ILineLoadAdjustmentService
  {
    /// <summary>
    /// Shared state: the batch method switches its ShowImmediately flag off and back on, so a
    /// direct call to AdjustLineLoadToAssignedStructure reports with whatever setting the reporter
    /// has at that moment.
    /// </summary>
    private readonly ILoadAdjustmentErrorReporter _errorReporter;

    public LineLoadAdjustmentService(ILoadAdjustmentErrorReporter errorReporter)
    {
      _errorReporter = errorReporter;
    }

    public IEnumerable<ILineLoad3D> AdjustLineLoadsToAssignedStructure(IEnumerable<ILineLoad3D> lineLoads,
      IEnumerable<IElementDefinition<ICoverMark>> elements)
    {
      _errorReporter.ShowImmediately = false;
      List<ILineLoad3D> adjustedLoads = new List<ILineLoad3D>();

      Dictionary<Guid, IElementDefinition<ICoverMark>> dictionaryOfElementsByGuid =
        elements.ToDictionary(x => x.Element.Guid, y => y);

      foreach (ILineLoad3D lineLoad in lineLoads)
      {
        // A load whose element Guid is not in the element list gets a null element and is kept
        // unchanged. ToDictionary above throws if two elements share a Guid.
        dictionaryOfElementsByGuid.TryGetValue(lineLoad.AssignedToElementGuid, out IElementDefinition<ICoverMark> assignedElement);
        adjustedLoads.AddRange(AdjustLineLoadToAssignedStructure(lineLoad, assignedElement));
      }

      // Equilibrium errors collected during the loop are shown together here, before immediate
      // reporting is switched back on.
      _errorReporter.ShowAccumulatedErrors();
      _errorReporter.ShowImmediately = true;

      return adjustedLoads;
    }

    public IEnumerable<ILineLoad3D> AdjustLineLoadToAssignedStructure(ILineLoad3D lineLoad,
      IElementDefinition<ICoverMark> assignedElement)
    {
      if (assignedElement is null)
      {
        return new List<ILineLoad3D> { lineLoad };
      }

      // A load already inside the element's local geometry (tolerance 1e-9) is returned as it is,
      // with no split and no moment compensation.
      if (IsLineLoadOnElementGeometry(lineLoad, assignedElement))
      {
        return new List<ILineLoad3D> { lineLoad };
      }

      List<LineSegment3D> lineLoadLineSegments = GetLoadLineSegment(lineLoad, assignedElement).ToList();
      // An empty result means no strategy produced a target, so the original load is kept rather
      // than dropped.
      if (lineLoadLineSegments.Count == 0)
      {
        return new List<ILineLoad3D> { lineLoad };
      }

      List<ILineLoad3D> movedLineLoad = MoveLineLoad(lineLoad, lineLoadLineSegments).ToList();

      // Compares moments about the origin, with the compensation loads included. A mismatch is
      // only reported, and the moved loads are still returned.
      if (!CheckLineLoadForceEquilibrium(lineLoad, movedLineLoad))
      {
        _errorReporter.ReportEquilibriumError(lineLoad.Guid, assignedElement.Element.Name);
      }

      return movedLineLoad;
    }

    public IEnumerable<LineSegment3D> GetLoadLineSegment(ILineLoad3D lineLoad,
      IElementDefinition<ICoverMark> element)
    {
      //get edges
      LineSegment3D lineLoadSegment3D = lineLoad.Get3DLineSegment();
      // Edges are converted to global coordinates so they can be compared with the load segment,
      // which is global.
      List<LineSegment3D> elementBoundaryEdges3D = element.Mark.Geometry.GetAllEdges()
        .Select(x => x.GetLineSegment3D((IElementDefinition<IElementMark>)element))
        .OrderBy(x => x.DistanceToLineSegment(lineLoadSegment3D))
        .ToList();

      //find line on closest edge
      List<LineSegment3D> newLoadLines = GetLoadOnClosestParallelBoundary(lineLoadSegment3D, elementBoundaryEdges3D)
        .ToList();
      // First strategy: the load is within 1 mm of a parallel edge. The first non-empty result
      // wins, so the strategies below run only when this one finds nothing.
      if (newLoadLines.Any())
      {
        return newLoadLines;
      }

      // Second strategy: cut the load at the element's edge projections, keep the pieces on the
      // element, and add edge pieces for those off it.
      List<LineSegment3D> adjustedLine =
        GetLoadTrimmedToElement(lineLoadSegment3D, elementBoundaryEdges3D, element);
      if (adjustedLine.Any())
      {
        return adjustedLine;
      }

      // Third strategy: the nearest parallel edge at any distance, without the 1 mm limit used by
      // the first.
      List<LineSegment3D> edgeParallel = GetLoadOnClosestParallelEdge(lineLoadSegment3D, elementBoundaryEdges3D);
      if (edgeParallel.Any())
      {
        return edgeParallel;
      }

      // Last resort: the nearest edge in any direction. First() throws if the element has no
      // edges.
      return GetLoadOnClosestEdge(lineLoadSegment3D, elementBoundaryEdges3D);
    }

    private List<LineSegment3D> GetLoadTrimmedToElement(LineSegment3D lineLoadSegment3D,
      List<LineSegment3D> elementBoundaryEdges3D, IElementDefinition<ICoverMark> element)
    {
      //calculate the lineSegments through all boundaryProjections
      List<LineSegment3D> linesBetweenBoundary = GetSegmentsBetweenBoundaryProjections(lineLoadSegment3D,
        elementBoundaryEdges3D);

      //get existing lines on surface
      List<LineSegment3D> linesOnElement = GetLinesOnElement(linesBetweenBoundary, element);

      //create new lines on boundary to points where lineload is on structure
      List<LineSegment3D> allLines = new List<LineSegment3D>();
      allLines.AddRange(linesOnElement.JoinLineSegments(6));

      // This vector is perpendicular to both the load direction and the element's forward vector.
      // BoundaryLineSegments casts lines along it from the midpoints of the outside pieces to find
      // the edges they reach.
      Point3D lineLoadNormalVector =
        lineLoadSegment3D.GetDirection().CrossProduct(element.Element.Quaternion.GetForwardVector());
      // Inside pieces and boundary pieces are joined separately with precision 6, so an inside
      // piece is never merged with a boundary piece here.
      allLines.AddRange(BoundaryLineSegments(linesBetweenBoundary, linesOnElement,
        elementBoundaryEdges3D, lineLoadNormalVector).JoinLineSegments(6));

      //limit allLines to inside the boundaries
      return allLines
        .SelectMany(x =>
          element.Mark.Geometry.GetLineSegmentsInside(x.TransformGlobalToLocal(element.Element.Quaternion,
            element.Element.Placement)).ToleranceDefault()).Select(x =>
          x.TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement)).ToList();
    }

    /// <summary>
    /// Takes lineSegments and calculates lineSegments between all boundary corners
    /// </summary>
    private static List<LineSegment3D> GetSegmentsBetweenBoundaryProjections(LineSegment3D lineLoadSegment3D,
      List<LineSegment3D> elementBoundaryEdges3D)
    {
      //calculate the lineSegments through all boundaryProjections
      List<Point3D> boundaryProjections = elementBoundaryEdges3D
        .Select(x => lineLoadSegment3D.ClosestPoint(x.Point1))
        .ToHashSet(new Point3DComparer(4))
        .OrderBy(x => x.DistanceToPoint(lineLoadSegment3D.Point1))
        .ToList();

      // Pieces span only from the first projection to the last. For example, projections 0, 2 and
      // 5 from Point1 give pieces [0,2] and [2,5]. A single distinct projection gives no pieces at
      // all, and the trimming strategy then yields nothing.
      List<LineSegment3D> linesBetweenBoundary = new List<LineSegment3D>();
      for (int i = 1; i < boundaryProjections.Count; i++)
      {
        linesBetweenBoundary.Add(LineSegment3D.NewLineSegment()
          .Point1(boundaryProjections[i - 1])
          .Point2(boundaryProjections[i])
        );
      }

      return linesBetweenBoundary;
    }

    /// <summary>
    /// Takes lineSegments and calculates which lines are inside the element
    /// </summary>
    private static List<LineSegment3D> GetLinesOnElement(List<LineSegment3D> lines,
      IElementDefinition<ICoverMark> element)
    {
      //get existing lines on surface
      List<LineSegment3D> linesOnElement = lines
        .Where(x => element.Mark.Geometry.IsPointInside(element.TransformGlobalToLocal(x).GetCenter(),
          -Math.Pow(10, -6)))
        .ToList();
      // Each piece is kept or dropped whole, based only on whether its midpoint in local
      // coordinates passes IsPointInside with tolerance -1e-6.
      return linesOnElement;
    }

    /// <summary>
    /// Take closes lineSegment of closed boundaryLines
    /// </summary>
    /// <param name="lineLoadSegment3D">LoadLine</param>
    /// <param name="elementBoundaryEdges3D">Elements boundaries.</param>
    /// <returns>No List if no lineSegment was found.</returns>
    private static List<LineSegment3D> GetLoadOnClosestParallelEdge(LineSegment3D lineLoadSegment3D,
      List<LineSegment3D> elementBoundaryEdges3D)
    {
      //get closed edges parallel to lineLoad
      List<LineSegment3D> parallelEdges = elementBoundaryEdges3D
        .Where(x => x.GetDirection().IsParallel(lineLoadSegment3D.GetDirection(), 6)).ToList();
      // With no parallel edge, an empty list makes GetLoadLineSegment fall through to the nearest
      // edge of any direction.
      if (!parallelEdges.Any())
      {
        return new List<LineSegment3D>();
      }

      LineSegment3D parallelEdge = parallelEdges.OrderBy(x => x.DistanceToLineSegment(lineLoadSegment3D)).First();
      // The result is the load projected onto the line through the nearest parallel edge, found
      // with Get3DLine.
      return new List<LineSegment3D> { parallelEdge.Get3DLine().NearestLineSegmentOnLine(lineLoadSegment3D) };
    }

    /// <summary>
    /// Get closest boundary and takes start and end proejction -> if start and end project onto same point it takes the whole boundary.
    /// </summary>
    /// <param name="lineLoadSegment3D">Line to be split at closed boundaries.</param>
    /// <param name="elementBoundaryEdges3D">Elemnts boundaries.</param>
    /// <returns>Edge closest to linesgement and startPoint and endpoint of load.</returns>
    private static List<LineSegment3D> GetLoadOnClosestEdge(LineSegment3D lineLoadSegment3D,
      List<LineSegment3D> elementBoundaryEdges3D)
    {
      // Both load endpoints are projected onto the single nearest edge.
      LineSegment3D edge = elementBoundaryEdges3D.OrderBy(x => x.DistanceToLineSegment(lineLoadSegment3D)).First();

      LineSegment3D edgeParallel = LineSegment3D.NewLineSegment().Point1(edge.ClosestPoint(lineLoadSegment3D.Point1))
        .Point2(edge.ClosestPoint(lineLoadSegment3D.Point2));
      // If both endpoints project to the same point, the whole edge is used. For example, a load
      // from (0,0,1) to (0,0,3) projected onto an edge from (0,0,0) to (2,0,0) gives length 0, so
      // the edge itself is returned.
      return edgeParallel.GetLength() < Math.Pow(10, -6)
        ? new List<LineSegment3D> { edge }
        : new List<LineSegment3D> { edgeParallel };
    }

    /// <summary>
    /// Leaves load as it is, if its on the parallel edge.
    /// </summary>
    /// <param name="lineLoadSegment3D">Line to be split at closed boundaries.</param>
    /// <param name="elementBoundaryEdges3D">Elemnts boundaries.</param>
    /// <returns>NoList if lines is not on parallel edge</returns>
    private static IEnumerable<LineSegment3D> GetLoadOnClosestParallelBoundary(LineSegment3D lineLoadSegment3D,
      IReadOnlyCollection<LineSegment3D> elementBoundaryEdges3D)
    {
      //node on parallel edge
      LineSegment3D parallelEdge = elementBoundaryEdges3D
        .Where(x => x.GetDirection().IsParallel(lineLoadSegment3D.GetDirection(), 6))
        .Where(x => x.DistanceToLineSegment(lineLoadSegment3D) <= 0.001) //1 mm
        .OrderBy(x => x.DistanceToLineSegment(lineLoadSegment3D))
        .FirstOrDefault();
      if (parallelEdge is null)
      {
        return new List<LineSegment3D>();
      }

      // The load is projected onto the line through the edge that passed the parallel test and the
      // 1 mm limit.
      LineSegment3D parallelEdgeSegment = parallelEdge.Get3DLine().NearestLineSegmentOnLine(lineLoadSegment3D);

      Point3D distance = new Point3D(lineLoadSegment3D.Point1, parallelEdgeSegment.Point1);

      //On same position or skew to edge
      if (distance.IsZero())
      {
        // A zero offset means the load already lies on the edge's line, so the projection is
        // returned without a shift.
        return new List<LineSegment3D> { parallelEdgeSegment };
      }

      double length = distance.GetLength();
      // The scale gives this vector a length of 0.0001 in the direction from the load to the edge.
      // For example, a load 0.0005 off the edge is scaled by 0.0001/0.0005 = 0.2, and the segment
      // ends up 0.1 mm past the edge line, on the side away from the load.
      Point3D unitVector = distance.DeepCopy().Scale(0.0001 / length);

      //not on same position or skew to edge
      parallelEdgeSegment = LineSegment3D.NewLineSegment()
        .Point1(parallelEdgeSegment.Point1.DeepCopy().Add(unitVector))
        .Point2(parallelEdgeSegment.Point2.DeepCopy().Add(unitVector));
      return new List<LineSegment3D> { parallelEdgeSegment };
    }

    private IEnumerable<LineSegment3D> BoundaryLineSegments(IEnumerable<LineSegment3D> lines,
      ICollection<LineSegment3D> linesOnElement, IReadOnlyCollection<LineSegment3D> elementBoundaryEdges3D,
      Point3D lineLoadNormalVector)
    {
      //line between boundary projections should not lie on linesOnElement
      List<LineSegment3D> newLinesOnBoundary = new List<LineSegment3D>();
      // Pieces found on the element are skipped, so only the outside pieces are cast onto edges.
      foreach (LineSegment3D lineSegment in lines.Where(x => !linesOnElement.Contains(x)))
      {
        List<LineSegment3D> boundariesCloseToLine = elementBoundaryEdges3D
          .Where(y => y.IsIntersecting(Line3D.NewLine()
              .StartPoint(lineSegment.GetCenter())
              .Direction(lineLoadNormalVector))
            .ToleranceDefault()).ToList();
        // If the cast line from an outside piece reaches no edge, that piece adds nothing to the
        // result.
        if (!boundariesCloseToLine.Any())
        {
          continue;
        }

        LineSegment3D boundary = boundariesCloseToLine.OrderBy(y => y.DistanceToLineSegment(lineSegment)).First();
        // Of the edges reached, the nearest one is taken, and the piece is projected onto that
        // edge's line.
        LineSegment3D shorterBoundary = boundary.Get3DLine().NearestLineSegmentOnLine(lineSegment);

        newLinesOnBoundary.Add(shorterBoundary);
      }

      return newLinesOnBoundary.JoinLineSegments(6);
    }

    private bool IsLineLoadOnElementGeometry(ILineLoad3D lineLoad,
      IElementDefinition<ICoverMark> element)
    {
      LineSegment3D lineSegment3D = lineLoad.Get3DLineSegment();
      return element.Mark.Geometry.IsLineSegmentInside(
        lineSegment3D.TransformGlobalToLocal(element.Element.Quaternion, element.Element.Placement), 1e-9);
    }

    /// <summary>
    /// Returns the moved parts, followed by any moment compensation loads.
    /// </summary>
    private IEnumerable<ILineLoad3D> MoveLineLoad(ILineLoad3D lineLoad, List<LineSegment3D> newLines)
    {
      List<ILineLoad3D> newLineLoads = CreateMovedLoadParts(lineLoad, newLines);

      //check if moment has changed -> create a moment load
      Point3D lineLoadMomentDifference = GetMomentDifference(lineLoad, newLineLoads);
      // GetMomentDifference rounds to 6 decimals, so a remaining difference smaller than that
      // counts as zero and no moment loads are added.
      if (lineLoadMomentDifference.IsZero())
      {
        return newLineLoads;
      }

      newLineLoads.AddRange(CreateMomentCompensationLoads(lineLoad, newLineLoads, lineLoadMomentDifference));

      return newLineLoads;
    }

    private static List<ILineLoad3D> CreateMovedLoadParts(
      ILineLoad3D lineLoad, List<LineSegment3D> newLines)
    {
      List<ILineLoad3D> newLineLoads = new List<ILineLoad3D>();
      foreach (LineSegment3D newLine in newLines)
      {
        LineSegment3D oldLine = lineLoad.Get3DLineSegment();

        // SelectPart takes the load values over the stretch of the original line between the
        // points closest to the new endpoints. The positions are then replaced by the exact new
        // endpoints.
        ILineLoad3D newLineLoad = lineLoad.DeepCopy().SelectPart(oldLine.ClosestPoint(newLine.Point1),
          oldLine.ClosestPoint(newLine.Point2));

        //Adjust position of the newLineLoads to align with the beam, no gaps
        newLineLoad.Start = newLine.Point1;
        newLineLoad.End = newLine.Point2;

        // Each part gets a fresh Guid, so no part keeps the original load's identity.
        newLineLoad.Guid = Guid.NewGuid();
        newLineLoads.Add(newLineLoad);
      }

      return newLineLoads;
    }

    private static Point3D GetMomentDifference(ILineLoad3D lineLoad, List<ILineLoad3D> newLineLoads)
    {
      // Each moment is taken about the origin and rounded to 6 decimals before summing. The result
      // is the original's moment minus the sum of the parts' moments.
      Point3D lineLoadMoment = lineLoad.GetMomentAroundPoint(new Point3D())
        .Round(6);
      List<Point3D> newLineLoadsMoment = newLineLoads.Select(x => x.GetMomentAroundPoint(new Point3D()).Round(6))
        .ToList();

      Point3D newLineLoadsMomentSum = new Point3D(newLineLoadsMoment.Sum(x => x.X),
        newLineLoadsMoment.Sum(x => x.Y),
        newLineLoadsMoment.Sum(x => x.Z));

      return lineLoadMoment.DeepCopy().Subtract(newLineLoadsMomentSum).Round(6);
    }

    private static IEnumerable<ILineLoad3D> CreateMomentCompensationLoads(ILineLoad3D lineLoad,
      List<ILineLoad3D> newLineLoads, Point3D momentDifference)
    {
      List<ILineLoad3D> momentLineLoads = new List<ILineLoad3D>();

      // Parts whose line differs from the original load's line carry the compensation. If every
      // part lies on the original line, all parts are used instead.
      List<ILineLoad3D> otherLines = newLineLoads
        .Where(x => !x.Get3DLine().Equals(lineLoad.Get3DLine()).ToleranceDefault()).ToList();
      if (!otherLines.Any())
      {
        otherLines = newLineLoads;
      }

      foreach (var otherLine in otherLines)
      {
        // The lever runs from the original load's midpoint to this part's midpoint.
        Point3D forceAppPointDistVector =
          otherLine.Get3DLineSegment().GetCenter().Subtract(lineLoad.Get3DLineSegment().GetCenter());
        Point3D momentDirection =
          otherLine.GetResultantVector().CrossProduct(forceAppPointDistVector).ConvertToUnitVector();
        // The direction is zero when the part's resultant is parallel to the lever, or when both
        // midpoints coincide. Such parts get no moment load.
        if (momentDirection.IsZero())
        {
          continue;
        }

        // The difference is shared out by length. For example, parts of length 2 and 3 get 0.4 and
        // 0.6 of it. Skipped parts still count in the total, so the shares given out can add up to
        // less than 1.
        double perPointMoment = otherLine.GetLength() / otherLines.Sum(x => x.GetLength());
        Point3D scaledMoment = momentDifference.DeepCopy().Scale(perPointMoment);

        ILineLoad3D momentLoad = CreateMomentLoadForFirstSignificantAxis(lineLoad, otherLine,
          momentDifference, scaledMoment, momentDirection);

        if (momentLoad is not null)
        {
          momentLineLoads.Add(momentLoad);
        }
      }

      return momentLineLoads;
    }

    private static ILineLoad3D CreateMomentLoadForFirstSignificantAxis(ILineLoad3D lineLoad,
      ILineLoad3D movedLineLoad, Point3D momentDifference, Point3D scaledMoment, Point3D momentDirection)
    {
      // Only the first axis whose full difference exceeds 0.001 is used, in the order X, Y, Z. The
      // other components are not turned into loads, and null is returned when none exceeds the
      // limit.
      if (Math.Abs(momentDifference.X) > 0.001)
      {
        return CreateMomentLoad(lineLoad, movedLineLoad, scaledMoment.X, momentDirection.X,
          momentDirection);
      }

      if (Math.Abs(momentDifference.Y) > 0.001)
      {
        return CreateMomentLoad(lineLoad, movedLineLoad, scaledMoment.Y, momentDirection.Y,
          momentDirection);
      }

      if (Math.Abs(momentDifference.Z) > 0.001)
      {
        return CreateMomentLoad(lineLoad, movedLineLoad, scaledMoment.Z, momentDirection.Z,
          momentDirection);
      }

      return null;
    }

    private static ILineLoad3D CreateMomentLoad(ILineLoad3D lineLoad, ILineLoad3D movedLineLoad,
      double scaledMomentComponent, double momentDirectionComponent, Point3D momentDirection)
    {
      //uniform load of moment
      double scaledMomentFactor =
        scaledMomentComponent / movedLineLoad.GetLength() / momentDirectionComponent;

      // The moment load spans exactly the moved part and keeps the original's load case and
      // assigned element.
      return new LineLoad3D
      {
        Guid = Guid.NewGuid(),
        LoadCaseGuid = lineLoad.LoadCaseGuid,
        AssignedToElementGuid = lineLoad.AssignedToElementGuid,
        Start = movedLineLoad.Start,
        End = movedLineLoad.End,
        StartValue = scaledMomentFactor,
        EndValue = scaledMomentFactor,
        LoadType = LoadType.Moment,
        Direction = momentDirection
      };
    }

    private bool CheckLineLoadForceEquilibrium(ILineLoad3D lineLoadResultant,
      IEnumerable<ILineLoad3D> otherLineLoadResultants)
    {
      // Sums the moments about the origin of every returned load, including the moment loads, and
      // compares the sum with the original load's moment to precision 3.
      List<Point3D> otherResultantsMoment = otherLineLoadResultants
        .Select(x => x.GetMomentAroundPoint(new Point3D()))
        .ToList();

      Point3D moment = lineLoadResultant.GetMomentAroundPoint(new Point3D());
      Point3D otherResultantsMomentSum = new Point3D(otherResultantsMoment.Sum(x => x.X),
        otherResultantsMoment.Sum(x => x.Y),
        otherResultantsMoment.Sum(x => x.Z));

      return moment.Equals(otherResultantsMomentSum, 3);
    }
  }
}
