/*
 * Draws red span-direction arrows for the cover and panel elements that lie in the plane of the
 * selected storey. Create filters both element sets by comparing each element's plane with the
 * storey plane, turns the element's placement into a 2D offset, and passes the mark geometry to
 * DrawSpanDirection. That method uses the direction stored on the mark or, when none is stored,
 * two perpendicular ones. DrawSpanDirectionArrow turns each direction into a pair of arrows from
 * the shape's centre of gravity toward its outline. All arrows go onto the SpanDirection layer,
 * which is built with HideInLayers.
 */
using System;
using System.Linq;
using Common.Geometry;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.EqualityComparer;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Selector;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Color = FluentPDF.Enum.Color;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasSpanDirections
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;


        public PdfCanvasSpanDirections(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void Create()
        {
            // The storey plane is fetched again for every element. Only elements whose plane
            // equals it are kept, and ToList fixes the result before any drawing starts.
            var coverElements = elementJoinedMarkService.GetCoverElements()
                .Where(x => buildingSelector.Location.Get.Storey().GetStoreyPlane().Equals(x.Element.GetPlane())).ToList();

            var panelElements = elementJoinedMarkService.GetPanelElements()
                .Where(x => buildingSelector.Location.Get.Storey().GetStoreyPlane().Equals(x.Element.GetPlane())).ToList();


            foreach (var element in coverElements)
            {
                // The offset comes from the placement turned by the element's quaternion and is
                // added to every drawn point, so the arrows sit where the element is placed.
                var offset = element.Element.Placement.TransformToPoint2D(element.Element.Quaternion);
                var geometry = element.Mark.Geometry;
                var spanDirection = element.Mark.SpanDirection;

                DrawSpanDirection(spanDirection, geometry, offset);
            }

            foreach (var element in panelElements)
            {
                var offset = element.Element.Placement.TransformToPoint2D(element.Element.Quaternion);
                var geometry = element.Mark.Geometry;
                var spanDirection = element.Mark.SpanDirection;

                DrawSpanDirection(spanDirection, geometry, offset);
            }
        }

        private void DrawSpanDirection(Point2D spanDirection, IGeometry geometry, Point2D offset)
        {
            // Without a stored span direction the mark gets a cross: the direction of the first
            // outer edge, plus that direction turned by 90 degrees, each drawn as its own pair of
            // arrows.
            if (spanDirection == null)
            {
                var longestEdgeDirection = geometry.OuterGeometry.Edges.First().GetDirection();

                DrawSpanDirectionArrow(longestEdgeDirection, geometry, offset);
                DrawSpanDirectionArrow(longestEdgeDirection.Rotate(Math.PI / 2), geometry, offset);
                return;
            }

            DrawSpanDirectionArrow(spanDirection, geometry, offset);
        }

        private void DrawSpanDirectionArrow(Point2D spanDirection, IGeometry geometry, Point2D offset)
        {
            var unitVector = spanDirection.ConvertToUnitVector().Scale(1);

            // A line from the centre of gravity along the unit direction is intersected with each
            // outer edge. Only straight edges are tested, and edges the line misses give null and
            // are dropped.
            var intersectionLine = Line2D.NewLine()
                .StartPoint(geometry.CenterOfGravity())
                .Direction(unitVector);

            // The point comparer merges duplicates, so a crossing at a vertex shared by two edges
            // counts once. The element offset is added only after that.
            var numbers = geometry.OuterGeometry.Edges
                .Where(x => x.EdgeType == EdgeType.Line)
                .Select(x => x.GetLineSegment().GetIntersection(intersectionLine).ToleranceDefault())
                .Where(x => x != null)
                .Distinct(new Point2DComparer(3))
                .Select(x => x.Add(offset)).ToList();

            // If the line meets no straight edge, nothing is drawn for this direction.
            if (!numbers.Any())
            {
                return;
            }

            // The first and last intersections, in edge order, become the two arrow tips.
            var startPoint = numbers.First();
            var endPoint = numbers.Last();

            var multiplier = 0.5;
            var offsetVector = geometry.CenterOfGravity().Add(offset);

            // Each tip is pulled back toward the centre by 0.5, unless the tips are 1.5 or less
            // apart; then the pull is a fifth of that distance. For example, tips 1.0 apart move
            // in by 0.2 each, while tips 4.0 apart move in by 0.5.
            if (startPoint.DistanceToPoint(endPoint) <= multiplier * 3)
            {
                multiplier = startPoint.DistanceToPoint(endPoint) * 0.2;
            }

            startPoint.Add(offsetVector.DeepCopy().Subtract(startPoint).ConvertToUnitVector().Scale(multiplier));
            endPoint.Add(offsetVector.DeepCopy().Subtract(endPoint).ConvertToUnitVector().Scale(multiplier));

            // Both arrows start at the offset centre of gravity and use arrow size 0.3, a red
            // stroke of width 0.1 and z-index 1.
            pdfBuilder.ContinueCanvas().AddShape()
                .MoveTo(offsetVector.X, offsetVector.Y)
                .SpanDirectionArrowTo(startPoint.X, startPoint.Y).SetArrowSize(0.3)
                .MoveTo(offsetVector.X, offsetVector.Y)
                .SpanDirectionArrowTo(endPoint.X, endPoint.Y).SetArrowSize(0.3)
                .Set()
                .Stroke(Color.Red)
                .LineWidth(0.1)
                .AddToLayer("SpanDirection")
                .SetZIndex(1)
                .Build()
                .Layer.Name("SpanDirection").HideInLayers().Build();
        }
    }
}
