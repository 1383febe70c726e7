/*
 * Draws grid lines, and on horizontal views also elevation lines, as dashed strokes onto the
 * canvas that pdfBuilder continues. Each line is limited to the selected location's element
 * bounding box and has a labelled circle at one end. DrawGridLines fetches the canvas and the
 * unique planes into fields, then picks the vertical or horizontal path by the view plane; both
 * paths end in DrawGridLine. SetReferenceToGridLine reads those unique planes, so drawing only
 * works after DrawGridLines sets them. AnyIntersectingGridLines uses neither field and can be
 * called on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Language.Architecture;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF;
using FluentPDF.File;
using PREFAB.Print.Drawing.Elevation;
using PREFAB.Services.GridLine;

namespace PREFAB.Print.Drawing.Object {
    public class PdfCanvasGridLines {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;
        private readonly GridLineService gridLineService;
        private readonly ElevationLayeringService elevationLayeringService;

        /// <summary>
        /// Set by DrawGridLines from pdfBuilder.ContinueCanvas; every drawing call below writes to
        /// it.
        /// </summary>
        protected FluentPDF.Canvas.ICanvasBuilderFacade Canvas;
        /// <summary>
        /// Filled by DrawGridLines and read by SetReferenceToGridLine to decide which circles get a
        /// reference.
        /// </summary>
        private IEnumerable<Plane> uniquePlanes;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly Common.Language.Geometry.GeometryLanguage geometryLanguage = new Common.Language.Geometry.GeometryLanguage();
        public PdfCanvasGridLines(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IElementService elementService,
            GridLineService gridLineService, ElevationLayeringService elevationLayeringService) {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
            this.gridLineService = gridLineService;
            this.elevationLayeringService = elevationLayeringService;
        }

        public void DrawGridLines() {
            Canvas = pdfBuilder.ContinueCanvas();
            var plane = buildingSelector.Location.Get.Plane();
            var quaternion = buildingSelector.Location.Get.Quaternion();
            uniquePlanes = elementService.GetUniquePlanes();
            var elementBoundingBox2D = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // Both checks run independently, so a plane counted as neither vertical nor horizontal
            // draws nothing.
            if (plane.IsVerticalPlane()) {
                DrawGridLinesOnVerticalPlane(elementBoundingBox2D, quaternion, plane);
            }
            if (plane.IsHorizontalPlane()) {
                DrawGridLinesOnHorizontalPlane(elementBoundingBox2D, quaternion);
            }
        }

        /// <summary>
        /// GridLines that are intersecting with elements in displayed storey are drawn in the drawing.
        /// </summary>
        public bool AnyIntersectingGridLines() {
            var plane = buildingSelector.Location.Get.Plane();
            var quaternion = buildingSelector.Location.Get.Quaternion();
            var elementBoundingBox2D = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // A normal with Z within 1e-6 of zero means a vertical view plane. Each grid line then
            // crosses it at one point, and only that point's 2D X is compared with the bounding
            // box.
            if (Math.Abs(plane.NormalVector3D.Z) < Math.Pow(10, -6)) {
                foreach (var gridLine in unitOfWork.GridLineRepository.GetAll()) {
                    var intersectionPoint = plane.GetIntersectionPoint(gridLine.GetLine());
                    if (intersectionPoint is null) continue;
                    var point2D = intersectionPoint.TransformToPoint2D(quaternion);
                    if (elementBoundingBox2D.IsXInside(point2D.X)) return true;
                }
            }
            // Only a normal with Z near +1 counts as horizontal here; a normal with Z of -1
            // matches neither branch and the method returns false.
            if (Math.Abs(plane.NormalVector3D.Z - 1) < Math.Pow(10, -6)) {
                foreach (var gridLine in unitOfWork.GridLineRepository.GetAll()) {
                    var line = gridLine.GetLine();
                    var line2D = Line2D.NewLine()
                        .StartPoint(line.Point.TransformToPoint2D(quaternion))
                        .Direction(line.Direction.TransformGlobalToLocal(quaternion, new Point3D()));
                    var intersectionPoints = elementBoundingBox2D.GetLineIntersectionPoints(line2D);
                    // Fewer than two hits means the grid line misses the element box.
                    if (intersectionPoints == null || intersectionPoints.Count < 2) continue;
                    // When the line only touches the box, for example at a corner, both hits are
                    // equal. The second hit is pushed 0.1 along the line direction so the pair
                    // still spans a length.
                    if (intersectionPoints[0].Equals(intersectionPoints[1])) {
                        intersectionPoints[1] = intersectionPoints[0].DeepCopy().Add(line2D.Direction.DeepCopy().Scale(0.1));
                    }
                    if (!(intersectionPoints[0] is null) && !(intersectionPoints[1] is null)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each grid line crossing the view plane inside the box's X range becomes a vertical line
        /// from one unit above the box top down to its bottom. For example, a crossing at X 4 with
        /// the box spanning Y 0 to 10 gives (4, 11) to (4, 0), before DrawGridLine shifts both ends
        /// by 0.7.
        /// </summary>
        private void DrawGridLinesOnVerticalPlane(BoundingBox2D elementBoundingBox2D, Quaternion quaternion, Plane plane) {
            foreach (var gridLine in unitOfWork.GridLineRepository.GetAll()) {
                var intersectionPoint = plane.GetIntersectionPoint(gridLine.GetLine());
                if (intersectionPoint is null) continue;
                var point2D = intersectionPoint.TransformToPoint2D(quaternion);
                var name = architectureLanguage.GridLines.UppercaseFirst();
                if (elementBoundingBox2D.IsXInside(point2D.X)) {
                    DrawGridLine(new Point2D(point2D.X, elementBoundingBox2D.MaximumPoint.Y + 1),
                        new Point2D(point2D.X, elementBoundingBox2D.MinimumPoint.Y), gridLine.GetPlane(), 0.7, name);
                }
            }
        }

        private void DrawGridLinesOnHorizontalPlane(BoundingBox2D elementBoundingBox2D, Quaternion quaternion) {
            var gridLinePlanes = unitOfWork.GridLineRepository.GetAll().Select(x => x.GetPlane());
            // Vertical planes that already carry a grid line are excluded, so each such plane is
            // drawn once, as a grid line rather than as an elevation line.
            var verticalPlanesWithPhysicalElements = elementService.GetUniquePlanesWithPhysicalElements()
                .Where(x => x.IsVerticalPlane()).Where(x => !gridLinePlanes.Contains(x));
            foreach (var plane in gridLinePlanes) {
                // The normal, cast to 2D, is turned a quarter turn, giving a direction lying in
                // the plane, and is rounded to three decimals. The ray therefore runs along the
                // plane's trace and is then clipped by the box.
                var normal = ((Point2D)plane.NormalVector3D.DeepCopy()).Rotate(Math.PI / 2).Round(3);
                var ray3D = Line3D.NewLine().StartPoint(plane.Point).Direction(normal.X, normal.Y, 0);
                var line2D = Line2D.NewLine()
                    .StartPoint(ray3D.Point.TransformToPoint2D(quaternion))
                    .Direction(ray3D.Direction.TransformGlobalToLocal(quaternion, new Point3D()));
                var intersectionPoints = elementBoundingBox2D.GetLineIntersectionPoints(line2D);
                if (intersectionPoints.Count < 2) continue;
                if (intersectionPoints[0].Equals(intersectionPoints[1])) {
                    intersectionPoints[1] = intersectionPoints[0].DeepCopy().Add(line2D.Direction.DeepCopy().Scale(0.1)); ;
                }

                var name = architectureLanguage.GridLines.UppercaseFirst();
                // Grid lines use offset 2 and keep hideInView false.
                DrawGridLine(intersectionPoints[0], intersectionPoints[1], plane, 2, name);

            }

            // Vertical planes holding physical elements but no grid line are drawn the same way as
            // elevation lines. They use offset 3, their own layer name, and hideInView set to
            // true.
            foreach (var plane in verticalPlanesWithPhysicalElements) {
                var normal = ((Point2D)plane.NormalVector3D.DeepCopy()).Rotate(Math.PI / 2).Round(3);
                var ray3D = Line3D.NewLine().StartPoint(plane.Point).Direction(normal.X, normal.Y, 0);
                var line2D = Line2D.NewLine().StartPoint(ray3D.Point.TransformToPoint2D(quaternion))
                    .Direction(ray3D.Direction.TransformGlobalToLocal(quaternion, new Point3D()));
                var intersectionPoints = elementBoundingBox2D.GetLineIntersectionPoints(line2D);
                if (intersectionPoints.Count < 2) continue;
                if (intersectionPoints[0].Equals(intersectionPoints[1])) {
                    intersectionPoints[1] = intersectionPoints[0].DeepCopy().Add(line2D.Direction.DeepCopy().Scale(0.1)); ;
                }
                var name = architectureLanguage.Elevation.UppercaseFirst() + " " + geometryLanguage.Lines;
                DrawGridLine(intersectionPoints[0], intersectionPoints[1], plane, 3, name, true, true);

            }
        }
        /// <summary>
        /// Gridline, hideInView if planes are not shown in the view. Will only be shown in layers. 
        /// </summary>
        private void DrawGridLine(Point2D start, Point2D end, Plane gridLinePlane, double offset, string layerName, bool extendGridLineEndPoint = true, bool hideInView = false) {
            // Nothing is drawn when a point is missing or gridLineService gives the plane an empty
            // name.
            if (start is null || end is null) return;
            if (this.gridLineService.GetGridLineName(gridLinePlane, false) == "") return;
            // The unit vector between the points, scaled to offset, is added to start and, when
            // extendGridLineEndPoint is set, subtracted from end. The two ends therefore move by
            // offset along the line in opposite senses.
            var direction2D = new Point2D(end, start).ConvertToUnitVector().Scale(offset);
            start.Add(direction2D);
            if (extendGridLineEndPoint) end.Subtract(direction2D);


            // The layer is built before the line and circle refer to it by layerName; hideInView
            // additionally marks it hidden in the view.
            var gridLineLayer = Canvas.Layer.Name(layerName).HideInLayers();
            if (hideInView) gridLineLayer.HideInView();
            gridLineLayer.Build();

            // Draw the grid- or elevationline
            Canvas.AddShape()
                .SetZIndex(elevationLayeringService.GridLinesZIndex)
                .MoveTo(start.X, start.Y)
                .LineTo(end.X, end.Y)
                .Close()
                .Set()
                .Stroke(FluentPDF.Enum.Color.Black)
                .LineStyle(FluentPDF.Enum.LineStyle.Dashed)
                .LineWidth(.06f)
                .AddToLayer(layerName)
                .Build();

            // Build string for circle text
            var text = this.gridLineService.GetGridLineName(gridLinePlane, false);
            // Short names get the larger font: "A" or "A12" is drawn at size 12, "A123" at size 8.
            var offsetSize = text.Length <= 3 ? 12 : 8;

            // The circle is placed on start, which is already shifted by the offset.
            var canvasBuilder = Canvas.AddContentInCircle()
                .InsertionPoint(start.X, start.Y)
                .Append(text)
                .TextStyle.Size(offsetSize).Return()
                .AddToLayer(layerName);

            // A reference link on the circle is added only when the print settings ask for
            // elevations.
            if (this.unitOfWork.PrintSettingsRepository.GetPrintElevations()) {
                SetReferenceToGridLine(gridLinePlane, canvasBuilder);
            }

            canvasBuilder.SetZIndex(elevationLayeringService.GridLinesCircleZIndex);
        }

        /// <summary>
        /// Searches uniquePlanes for the grid line's plane and attaches a reference on the first
        /// match. The reference is the plane's GUID followed directly by the load combination GUID,
        /// or the plane GUID alone when the combination GUID is Guid.Empty. No match leaves the
        /// circle without a reference.
        /// </summary>
        private void SetReferenceToGridLine(Plane gridLinePlane, FluentPDF.Canvas.Content.InCircle.ICanvasCircleContentBuilder canvasCircleContentBuilder) {
            foreach (var plane in uniquePlanes) {
                if (gridLinePlane.Equals(plane)) {
                    var loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
                    if (loadCombinationGuid != Guid.Empty) {
                        canvasCircleContentBuilder.Action.ReferenceTo(string.Format("{0}{1}", gridLinePlane.ToGuid(), loadCombinationGuid));
                        break;
                    }
                    else {
                        canvasCircleContentBuilder.Action.ReferenceTo(string.Format("{0}", gridLinePlane.ToGuid()));
                        break;
                    }
                }
            }
        }
    }
}
