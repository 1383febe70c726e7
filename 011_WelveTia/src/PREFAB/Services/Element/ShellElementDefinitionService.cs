/*
 * Splits a global 3D line segment against a shell element definition: the segment is moved into
 * the shell's local 2D frame, the shell's mark returns the pieces that lie inside the shell, on
 * edges with edge connections, or on edges without them, and the 3D variants map those pieces back
 * to global coordinates. The class holds no state, and each method works only from the shell and
 * segment it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Services.Element;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.DataTransferObject.Enums;

namespace PREFAB.Services.Element
{
  public class ShellElementDefinitionService
  {
    public IEnumerable<LineSegment2D> Get2DLineSegmentsInside(IElementDefinition<ICoverMark> shell, ILineSegment3DExtension lineSegment3D)
    {
      // A segment that does not lie in the shell's plane under the precision-6 check yields an
      // empty list, before any transform is made.
      if(!shell.GetPlane().IsOnPlane(lineSegment3D, 6))
        return new List<LineSegment2D>();

      LineSegment2D localLineSegment2D = shell.TransformGlobalToLocal(lineSegment3D.Get3DLineSegment());
      // The local pieces that the mark reports as inside are the starting set that the straight
      // edges are then subtracted from.
      var subtractingLineSegments = shell.Mark.Get2DLineSegmentsInside(localLineSegment2D).ToList();

      // Only straight edges of every geometry are subtracted, so arc edges do not split the
      // pieces.
      foreach (IEdge edge in shell.Mark.GetGeometries().SelectMany(x => x.GetAllEdges()).Where(x=> x.EdgeType == EdgeType.Line))
      {
        LineSegment2D geometryLineSegment = edge.GetLineSegment();

        // The count n is fixed before the loop, so each piece present at the start is taken from
        // the front once, the parts that remain after removing this edge are appended at the back,
        // and the original is dropped; for example, 2 pieces where the first splits into 2 leave 3
        // pieces for the next edge.
        for (int i = 0, n = subtractingLineSegments.Count; i < n; i++)
        {
          subtractingLineSegments.AddRange(subtractingLineSegments[0].RemoveFromThis(geometryLineSegment).ToleranceDefault());
          subtractingLineSegments.RemoveAt(0);
        }
      }

      return subtractingLineSegments;
    }

    public IEnumerable<LineSegment2D> Get2DLineSegmentsOnEdgeConnection(IElementDefinition<ICoverMark> shell, ILineSegment3DExtension lineSegment3D)
    {
      LineSegment2D localLineSegment2D = shell.TransformGlobalToLocal(lineSegment3D.Get3DLineSegment());
      return shell.Mark.GetSegmentsOnLineEdgeConnections(localLineSegment2D);
    }

    public IEnumerable<LineSegment2D> Get2DLineSegmentsOnEdgeWithNoEdgeConnection(IElementDefinition<ICoverMark> shell, ILineSegment3DExtension lineSegment3D)
    {
      LineSegment2D localLineSegment2D = shell.TransformGlobalToLocal(lineSegment3D.Get3DLineSegment());
      return shell.Mark.GetSegmentsOnEdgeWithNoEdgeConnection(localLineSegment2D);
    }

    public IEnumerable<LineSegment3D> Get3DLineSegmentsInside(IElementDefinition<ICoverMark> shell, ILineSegment3DExtension lineSegment3D)
    {
      // Each local piece is mapped back to a global 3D segment through the shell's own transform.
      return Get2DLineSegmentsInside(shell, lineSegment3D).Select(shell.TransformLocalToGlobal);
    }

    public IEnumerable<LineSegment3D> Get3DLineSegmentsOnEdge(IElementDefinition<ICoverMark> shell, ILineSegment3DExtension lineSegment3D)
    {
      return Get2DLineSegmentsInside(shell, lineSegment3D).Select(shell.TransformLocalToGlobal);
    }

    public IEnumerable<LineSegment3D> Get3DLineSegmentsOnEdgeConnection(IElementDefinition<ICoverMark> shell, ILineSegment3DExtension lineSegment3D)
    {
      return Get2DLineSegmentsOnEdgeConnection(shell, lineSegment3D).Select(shell.TransformLocalToGlobal);
    }

    public IEnumerable<LineSegment3D> Get3DLineSegmentsOnEdgeWithNoEdgeConnection(IElementDefinition<ICoverMark> shell, ILineSegment3DExtension lineSegment3D)
    {
      return Get2DLineSegmentsOnEdgeWithNoEdgeConnection(shell, lineSegment3D).Select(shell.TransformLocalToGlobal);
    }
  }
}
