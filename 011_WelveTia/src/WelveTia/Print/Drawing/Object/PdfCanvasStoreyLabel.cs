/*
 * Draws storey level lines with labels on a view plane that is not horizontal. For each storey,
 * DrawStoreysOnPlane intersects the storey's line with the location's bounding box (the box that
 * excludes cover and anchorage) and draws a blue segment between the two crossings. It then
 * lengthens the segment at its end and places an icon and two text lines there. The label texts
 * share a group named after the storey's Guid, and that group gets an action referring to the
 * storey's floor-plan destination. Every shape goes onto the Storeys layer with the storey z-index
 * from ElevationLayeringService.
 */
using System;
using System.Globalization;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Domain.Models.Dimension.Storey;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using PREFAB.Print.Drawing.Elevation;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasStoreyLabel
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly ElevationLayeringService elevationLayeringService;
        private readonly IUnitOfWork unitOfWork;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public PdfCanvasStoreyLabel(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork,
            ElevationLayeringService elevationLayeringService)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.elevationLayeringService = elevationLayeringService;
        }

        /// <summary>
        /// Returns true once at least one storey line has been drawn. A horizontal plane returns
        /// false at once, and storeys whose line crosses the box in fewer than two points are
        /// skipped.
        /// </summary>
        public bool DrawStoreysOnPlane()
        {
            var created = false;
            var plane = buildingSelector.Location.Get.Plane();
            var boundingBox = buildingSelector.Location.Get.BoundingBox2DExcludingCoverAndAnchorage();

            if (plane.IsHorizontalPlane())
            {
                return false;
            }

            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                var line = buildingSelector.Location.Get.GetLineForStorey(storey);
                var points = boundingBox.GetLineIntersectionPoints(line);

                if (points == null || points.Count < 2)
                {
                    continue;
                }

                var startPoint = points[0];
                // Only the end point is extended; the start point stays on the box edge.
                var endPoint = ExtendStoreyLineEnd(points[1], line.Direction);

                // When all storeys are printed on a single page, the end point is moved a further
                // 1.6 in X before the line and label are drawn.
                if (unitOfWork.PrintSettingsRepository.GetIsAllStoreysPrintedInSinglePage())
                {
                    endPoint.Add(1.6, 0);
                }

                created = true;

                pdfBuilder.ContinueCanvas().AddShape().MoveTo(startPoint.X, startPoint.Y).LineTo(endPoint.X, endPoint.Y).Set()
                    .AddToLayer(architectureLanguage.Storeys.UppercaseFirst()).Stroke(Color.Blue).SetZIndex(elevationLayeringService.StoreysZIndex).Build();

                // The label receives half the line direction, which sets the icon's rotation and
                // how far the icon is set back from the line end.
                CreateStoreyLabel(storey, endPoint, line.Direction.Scale(0.5));
            }

            return created;
        }

        /// <summary>
        /// Moves the end point 0.8 along the line with a sign chosen so the shift has a positive X
        /// part, or a positive Y part when X is smaller than 0.001 in size. For example, direction
        /// (-1, 0) gives multiplier -0.8 and a shift of (0.8, 0), and direction (0, -1) gives a
        /// shift of (0, 0.8).
        /// </summary>
        private static Point2D ExtendStoreyLineEnd(Point2D endPoint2D, Point2D direction)
        {
            var actualEndPoint2D = endPoint2D;
            var delta = 0.8;
            direction.ConvertToUnitVector();
            var xMultiplier = 0 < direction.X ? delta : -delta;

            if (Math.Abs(direction.X) < Math.Pow(10, -3))
            {
                xMultiplier = 0 < direction.Y ? delta : -delta;
            }

            actualEndPoint2D.Add(direction.Scale(xMultiplier));
            return actualEndPoint2D;
        }

        /// <summary>
        /// Both texts sit 0.5 right of the point: the name 0.2 above it, and the height 0.2 below
        /// it, underlined and bold. N3 with the invariant culture gives three decimals, so 3.5
        /// becomes 3.500. The two texts are built before GetGroup, because the action is attached
        /// to the group they form.
        /// </summary>
        public void CreateStoreyLabel(IStorey storey, Point2D point, Point2D direction)
        {
            CreateStoreyIcon(point, direction);
            pdfBuilder.ContinueCanvas().AddText().InsertionPoint((point.X) + 0.5, (point.Y) + 0.2).Append(storey.Name).TextStyle
                .Size(FontSize.Scriptsize).Color(Color.Blue).Return().TextAlignment(HorizontalAlignment.Left).AddToLayer(architectureLanguage.Storeys.UppercaseFirst())
                .SetGroupName(storey.Guid.ToString()).SetZIndex(elevationLayeringService.StoreysZIndex).Build();

            pdfBuilder.ContinueCanvas().AddText().InsertionPoint((point.X) + 0.5, (point.Y) - 0.2)
                .Append(storey.Height.ToString("N3", CultureInfo.InvariantCulture)).TextStyle.Size(FontSize.Scriptsize).Color(Color.Blue).UnderLine().Bold()
                .Return().TextAlignment(HorizontalAlignment.Left).AddToLayer(architectureLanguage.Storeys.UppercaseFirst()).SetGroupName(storey.Guid.ToString()).SetZIndex(elevationLayeringService.StoreysZIndex).Build();

            pdfBuilder.ContinueCanvas().GetGroup(storey.Guid.ToString()).Action.ReferenceTo($"{storey.Guid}{StoreyFloorPlanEnum.FloorPlan}");
        }

        /// <summary>
        /// The icon is a filled triangle with its tip at the origin and a 0.3-wide base 0.375 above
        /// it. It is rotated to the direction's angle and moved to a point 0.2 of the direction
        /// back from the line end.
        /// </summary>
        private void CreateStoreyIcon(Point2D storeyLineEndPoint2D, Point2D direction)
        {
            var pStart = storeyLineEndPoint2D.DeepCopy().Subtract(direction.DeepCopy().Scale(0.2));

            pdfBuilder.ContinueCanvas().AddShape().MoveTo(0, 0).LineTo(0.15, 0.375).LineTo(-0.15, 0.375).Set()
                .Fill(Color.Blue).Rotate(direction.GetAngle()).Translate(pStart.X, pStart.Y).AddToLayer(architectureLanguage.Storeys.UppercaseFirst()).SetZIndex(elevationLayeringService.StoreysZIndex).Build();
        }
    }
}
