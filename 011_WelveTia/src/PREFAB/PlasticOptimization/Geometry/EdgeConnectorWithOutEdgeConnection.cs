/*
 * Splits a global plastic line edge into the pieces that fall inside another shell's outline and
 * adds those pieces to that shell as extra edges sharing one edge connection. The public method
 * caches the target shell's rotation, placement and geometry in fields. The private helpers then
 * read those fields to move the edge into the shell's local plane, subtract stretches already
 * covered by defined edge connections, and map what is left back to global space. Because of this,
 * the helpers are only valid after the caching step in the same call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Geometry
{
    public class EdgeConnectorWithOutEdgeConnection
    {
        private readonly PlasticLine edge;
        private Quaternion quaternion;
        private Point3D placement;
        private IGeometry geometry;
        private List<LineSegment2D> fakeEdgesToAdd;
        private readonly EdgeConnection fakeEdgeConnection;

        public EdgeConnectorWithOutEdgeConnection(PlasticLine edge)
        {
            // Shared by every edge this instance adds: all stiffness components are free except
            // local-x translation, which is set to 1e7 in both directions.
            fakeEdgeConnection = new EdgeConnection
            {
                Stiffnesses = new Stiffnesses(StiffnessPredefined.Free)
            };
            fakeEdgeConnection.Stiffnesses.MovingLocalX.Negative = Math.Pow(10,7);
            fakeEdgeConnection.Stiffnesses.MovingLocalX.Positive = Math.Pow(10,7);
            this.edge = edge;
        }

        /// <summary>
        /// Returns false when the projected edge has no piece longer than 0.001 inside the shell,
        /// or when nothing is left after defined edges are subtracted. Otherwise it returns true,
        /// even if AddFakeEdges then skips every piece as a duplicate or as off the shell.
        /// </summary>
        public bool AddFakeEdgeToOtherPlasticElement(PlasticShellElement plasticShellElement)
        {
            IElementDefinition<ICoverMark> shell = plasticShellElement.GetShell();
            // These three fields are overwritten on each call and are what TransformLineToElement,
            // RemoveLineSegmentsWhichIsDefined and AddFakeEdges read, so they must be set first.
            quaternion = shell.Element.Quaternion;
            placement = shell.Element.Placement;
            geometry = shell.Mark.Geometry;

            LineSegment2D edgeLineSegment2DOnElement = TransformLineToElement();

            // Pieces of length 0.001 or less are dropped, such as the near-zero segment produced
            // when the edge only touches a corner.
            List<LineSegment2D> relevantIntersections = geometry.GetLineSegmentsInside(edgeLineSegment2DOnElement).ToleranceDefault()
                .Where(x => 0.001 < x.GetLength()).ToList();
            List<LineSegment2D> lineSegmentIntersectionsWithShell = new List<LineSegment2D>();
            // Keeps only the first of any pieces that match within tolerance, even with reversed
            // direction, so the same stretch is not added twice.
            foreach (LineSegment2D lineSegment2D in relevantIntersections)
            {
                if (!lineSegmentIntersectionsWithShell.Any(x => x.EqualsIgnoreDirection(lineSegment2D).ToleranceDefault()))
                {
                    lineSegmentIntersectionsWithShell.Add(lineSegment2D);
                }
            }
            if (!lineSegmentIntersectionsWithShell.Any())
            {
                return false;
            }

            RemoveLineSegmentsWhichIsDefined(edgeLineSegment2DOnElement, lineSegmentIntersectionsWithShell);
            if (!fakeEdgesToAdd.Any())
            {
                return false;
            }

            AddFakeEdges(plasticShellElement);
            return true;
        }

        private LineSegment2D TransformLineToElement()
        {
            // Both endpoints go through the same rotation and placement, giving the edge in the
            // shell's 2D local coordinates; the Point2D result keeps no out-of-plane component.
            Point2D point1 = edge.Get3DLineSegment().Point1.TransformGlobalToLocal(quaternion, placement);
            Point2D point2 = edge.Get3DLineSegment().Point2.TransformGlobalToLocal(quaternion, placement);

            LineSegment2D edgeLineSegment2DOnElement = LineSegment2D.NewLineSegment()
                .Point1(point1)
                .Point2(point2);
            return edgeLineSegment2DOnElement;
        }

        private void RemoveLineSegmentsWhichIsDefined(LineSegment2D edgeLineSegment2DOnElement, IReadOnlyCollection<LineSegment2D> lineSegmentIntersectionsWithShell)
        {
            // Only outer edges that carry a non-empty connection type and lie parallel to and
            // intersecting the projected edge count as already defined.
            List<LineSegment2D> edgeConnections = geometry.OuterGeometry.Edges.Where(x =>
                x.EdgeConnectionType != Guid.Empty &&
                x.IsParallel(edgeLineSegment2DOnElement) &&
                x.IsIntersecting(edgeLineSegment2DOnElement)).Select(x=>x.GetLineSegment()).ToList();

            // Recreated on every call so pieces from a previous shell never carry over.
            fakeEdgesToAdd = new List<LineSegment2D>();
            if (edgeConnections.Any())
            {
                foreach (LineSegment2D intersection in lineSegmentIntersectionsWithShell)
                {
                    fakeEdgesToAdd.AddRange(intersection
                        .RemoveFromThis(edgeConnections)
                        .ToleranceDefault());
                }
            }
            else
            {
                // With no defined edges to subtract, every deduplicated piece becomes a fake edge
                // unchanged.
                fakeEdgesToAdd.AddRange(lineSegmentIntersectionsWithShell);
            }
        }

        private void AddFakeEdges(PlasticShellElement plasticShellElement)
        {
            foreach (LineSegment2D fakeEdgeToAdd in fakeEdgesToAdd)
            {
                // Maps back with the same quaternion and placement used for the forward transform,
                // returning the piece to global space.
                LineSegment3D lineSegment3DToAdd = LineSegment3D.NewLineSegment()
                    .Point1(fakeEdgeToAdd.Point1.TransformLocalToGlobal(quaternion, placement))
                    .Point2(fakeEdgeToAdd.Point2.TransformLocalToGlobal(quaternion, placement));

                if (plasticShellElement.GetEdges().Any(x => x.Get3DLineSegment().EqualLineSegments(lineSegment3DToAdd).ToleranceDefault()))
                {
                    continue;
                }
                // Also skips a piece that is parallel to an existing edge whose bounding box
                // contains the piece's box, so the piece counts as already covered.
                if (plasticShellElement.GetEdges().Any(x=>x.Get3DLineSegment().GetBoundingBox3D().IsBoxInside(lineSegment3DToAdd.GetBoundingBox3D()) && x.Get3DLineSegment().IsParallel(lineSegment3DToAdd)))
                {
                    continue;
                }
                // Local frame for the new edge: X runs along the piece, and Y is its cross product
                // with the shell plane's normal, so Y is perpendicular to both the edge and the
                // normal.
                Point3D direction = lineSegment3DToAdd.GetDirection();
                Point3D directionY = direction.DeepCopy().CrossProduct(plasticShellElement
                    .GetShell().GetPlane().NormalVector3D);

                Quaternion edgeQuaternion = Quaternion.NewQuaternion()
                    .DictionX(direction)
                    .DictionY(directionY);
                // A piece is added only if its midpoint lies on the shell.
                if (plasticShellElement.GetShell().IsPointOnElement(lineSegment3DToAdd.GetCenter()))
                {
                    plasticShellElement.AddEdge(0, lineSegment3DToAdd, fakeEdgeConnection, edgeQuaternion, 0, true);
                }
            }
        }
    }
}
