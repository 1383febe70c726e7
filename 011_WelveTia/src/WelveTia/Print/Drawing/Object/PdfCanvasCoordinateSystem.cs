/*
 * Draws a red X/Y axis marker at the minimum corner of the building's 2D bounding box, ignoring
 * covers and anchorages. Two arrows of length 1, with arrow heads of size 0.1, run from that
 * corner along +X and +Y. Each axis gets a text label. Every part uses the coordinate-system
 * z-index from the layering service.
 */
using Common.Geometry;
using Domain.Services.Selector;
using FluentPDF.Enum;
using FluentPDF.File;
using PREFAB.Print.Drawing.Elevation;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasCoordinateSystem
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly ElevationLayeringService elevationLayeringService;

        public PdfCanvasCoordinateSystem(
            IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            ElevationLayeringService elevationLayeringService
        )
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.elevationLayeringService = elevationLayeringService;
        }


        public void Create()
        {
            var minPoint = buildingSelector.Location.Get.BoundingBox2DExcludingCoverAndAnchorage().MinimumPoint;

            var canvas = pdfBuilder.ContinueCanvas();

            canvas.AddShape()
                .MoveTo(minPoint.X, minPoint.Y)
                .ArrowTo(minPoint.X + 1, minPoint.Y)
                .SetArrowSize(.1)
                .Set()
                .Stroke(Color.Red)
                .SetZIndex(elevationLayeringService.CoordinateSystemZIndex)
                .Build();

            canvas.AddShape()
                .MoveTo(minPoint.X, minPoint.Y)
                .ArrowTo(minPoint.X, minPoint.Y + 1)
                .SetArrowSize(.1)
                .Set()
                .Stroke(Color.Red)
                .SetZIndex(elevationLayeringService.CoordinateSystemZIndex)
                .Build();

            // Labels are placed relative to the corner. With the corner at (2,3), the X arrow ends
            // at (3,3) and the X label is inserted at (3.3, 2.35) plus the same vertical offset
            // the Y label uses.
            var xMinPoint = minPoint.DeepCopy().Add(1.3, -0.65);
            canvas.AddText()
                .InsertionPoint(xMinPoint.X, xMinPoint.Y + 0.4233333333333333)
                .Append("X")
                .TextStyle.Size(FontSize.Normalsize)
                .Return()
                .SetZIndex(elevationLayeringService.CoordinateSystemZIndex)
                .Build();

            // The Y label sits 0.15 left of the Y arrow and 0.75 above the corner, below the arrow
            // tip at 1.
            var yMinPoint = minPoint.DeepCopy().Add(-.15, .75);
            canvas.AddText()
                .InsertionPoint(yMinPoint.X, yMinPoint.Y + 0.4233333333333333)
                .Append("Y")
                .TextStyle.Size(FontSize.Normalsize)
                .Return()
                .SetZIndex(elevationLayeringService.CoordinateSystemZIndex)
                .Build();
        }
    }
}
