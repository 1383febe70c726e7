/*
 * Attaches shell edge connections to 2D shear or normal reactions. For each reaction it finds the
 * shells whose plane-frame bounding box holds either end point and shifts the reaction segment
 * into each shell's local coordinates. Every connected edge of the outer contour and holes that
 * overlaps the segment becomes an ElementEdgeSelector added to the reaction. GetReactions must set
 * the building selector before these helpers run, because the shell lookup reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Enum;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;

namespace WelveTia.Services.Reactions
{
    public partial class SelectEdgeConnection
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Replaced on every GetReactions call and read by GetIntersectingShells, so it holds the
        /// selector of the latest call.
        /// </summary>
        private IBuildingSelector buildingSelector;

        public SelectEdgeConnection(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public List<ReactionShearLoad2D> GetReactions(IList<ReactionShearLoad2D> reactions, IBuildingSelector inputBuildingSelector)
        {
            buildingSelector = inputBuildingSelector;
            return Select(reactions, true);
        }

        public List<ReactionNormalLoad2D> GetReactions(IList<ReactionNormalLoad2D> reactions, IBuildingSelector inputBuildingSelector)
        {
            buildingSelector = inputBuildingSelector;
            return Select(reactions, false);
        }

        /// <summary>
        /// Each reaction gets the connected edges of the shells found at its end points that lie
        /// along it; an edge it already holds is not added twice. The flag only tells which kind of
        /// reaction the list holds.
        /// </summary>
        private List<T> Select<T>(IList<T> reactions, bool isShear) where T : IReaction<T>
        {
            List<T> result = new List<T>();
            foreach (T reaction in reactions)
            {
                Point2D startPoint = reaction.Location.GetStartPoint();
                Point2D endPoint = reaction.Location.GetEndPoint();
                // AddReaction returns the updated reaction, which replaces selected so later edges
                // build on it. A reaction with no matching edges is returned unchanged.
                T selected = reaction;
                foreach (ElementEdgeSelector edge in GetIntersectingEdgeConnectionLineSegments(startPoint, endPoint, GetIntersectingShells(startPoint, endPoint)))
                {
                    // A null EdgeConnections list is treated as holding no edges.
                    if (selected.EdgeConnections is null || !selected.EdgeConnections.Contains(edge))
                    {
                        selected = selected.AddReaction(edge);
                    }
                }
                result.Add(selected);
            }
            return result;
        }

        private IEnumerable<IElementDefinition<ICoverMark>> GetIntersectingShells(Point2D startPoint, Point2D endPoint)
        {
            Quaternion quaternion = buildingSelector.Location.Get.Quaternion();

            // Shell bounding boxes are taken in the plane's 2D frame, and a shell is kept when its
            // box holds either end point. The sequence is evaluated lazily when the caller
            // enumerates it.
            return buildingSelector
                .Shells()
                .GetFEMMarks()
                .Where(femShell => femShell.GetBoundingBox2D(quaternion).IsPointInside(startPoint) || femShell.GetBoundingBox2D(quaternion).IsPointInside(endPoint));
        }

        private List<ElementEdgeSelector> GetIntersectingEdgeConnectionLineSegments(Point2D startPoint2D, Point2D endPoint2D, IEnumerable<IElementDefinition<ICoverMark>> intersectingShells)
        {
            List<ElementEdgeSelector> sortedResult = new List<ElementEdgeSelector>();

            foreach (IElementDefinition<ICoverMark> coverMark in intersectingShells)
            {
                Guid elementGuid = coverMark.Element.Guid;
                // The index restarts at -1 for each shell and is shared by ref across the outer
                // contour and then each hole in order. It therefore numbers only edges with an
                // edge connection, outer edges first.
                int lineIndex = -1;
                List<ElementEdgeSelector> reactedOnCoverMarks = new List<ElementEdgeSelector>();
                Point2D femPoint2DOrigin = coverMark.Element.GetPlacement2D();
                // Example: a shell at (2,1) and a reaction from (2,1) to (5,1) give the local
                // segment (0,0)–(3,0).
                LineSegment2D shiftedLineSegment2DSegment = LineSegment2D.NewLineSegment().Point1(startPoint2D.DeepCopy().Subtract(femPoint2DOrigin)).Point2(endPoint2D.DeepCopy().Subtract(femPoint2DOrigin));
                IGeometry geometry = coverMark.Mark.Geometry;
                reactedOnCoverMarks.AddRange(GetIntersectingContourEdgeConnectionLineSegments(ref lineIndex, shiftedLineSegment2DSegment, geometry.OuterGeometry, elementGuid));
                foreach (IContour contour in geometry.Holes)
                {
                    reactedOnCoverMarks.AddRange(GetIntersectingContourEdgeConnectionLineSegments(ref lineIndex, shiftedLineSegment2DSegment, contour, elementGuid));
                }
                sortedResult.AddRange(reactedOnCoverMarks);
            }
            return sortedResult;
        }

        private IEnumerable<ElementEdgeSelector> GetIntersectingContourEdgeConnectionLineSegments(ref int lineIndex, LineSegment2D shiftedLineSegment2DSegment, IContour contour, Guid elementGuid)
        {
            List<ElementEdgeSelector> result = new List<ElementEdgeSelector>();
            // Edges whose EdgeConnectionType is Guid.Empty are skipped and take no index.
            foreach (IEdge edge in contour.Edges.Where(x => x.EdgeConnectionType != Guid.Empty))
            {
                // The index advances before the test, so edges that do not match still use up a
                // number.
                lineIndex++;
                // An edge is kept only when its parallel-only intersection with the segment,
                // within default tolerance, has exactly two points. One point or none leaves it
                // out.
                if (edge.GetLineSegment().GetIntersection(shiftedLineSegment2DSegment).OnlyParallelIntersections().ToleranceDefault().Count == 2)
                {
                    result.Add(new ElementEdgeSelector(unitOfWork, elementGuid, edge.EdgeConnectionType, lineIndex));
                }
            }
            return result;
        }
    }
}
