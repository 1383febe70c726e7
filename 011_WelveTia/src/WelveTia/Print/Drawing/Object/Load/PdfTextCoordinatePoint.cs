/*
 * Writes a point into a text builder as coordinates measured from the minimum point of the
 * selected location's bounding box (the box that excludes anchorage), followed by the unit "m".
 */
using Common.Geometry;
using Domain.Services.Selector;
using FluentPDF.Text.Regular;

namespace WelveTia.Print.Drawing.Object.Load
{
    public class PdfTextCoordinatePoint
    {
        private readonly IBuildingSelector buildingSelector;

        public PdfTextCoordinatePoint(IBuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public IRegularTextBuilder Create(Point2D point, IRegularTextBuilder variableName)
        {
            // DeepCopy leaves the caller's point unchanged. For example, the point (5, 3) with a
            // box minimum of (2, 1) is written as (3, 2).
            var toolTipPoint2D = point.DeepCopy().Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);

            return variableName.AppendEqual().AppendPointInParentheses(toolTipPoint2D.X, toolTipPoint2D.Y, "m");
        }
    }
}
