/*
 * Places a chart on a canvas as a canvas object. Construct wires up a chart builder and an
 * insertion-point builder, and the user sets the point and size through them. Create then turns
 * the stored point, the alignment fractions and any graph-area offset into the chart builder's
 * insertion point, and builds the chart once. Construct must run before any other member, because
 * both builders stay null until it does.
 */
using System;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.ExtensionMethods;

namespace FluentPDF.Chart.Canvas {
    internal class CanvasChart : CanvasObjectBuilder<IChartCanvasBuilder>, IChartCanvasBuilder {
        private PointBuilder<IWidthBuilder<IHeightBuilder<IUserChartBuilder>>> insertionPoint;
        private ChartBuilder    chartBuilder;
        private bool            isBuild;

        public IWidthBuilder<IHeightBuilder<IUserChartBuilder>> InsertionPoint(double x, double y) {
            this.insertionPoint.InsertionPoint(x, y);
            return this.chartBuilder;
        }
        /// <summary>
        /// Returns the point builder itself so the point can be set relative to a named object. The
        /// (x, y) form instead fixes the point and returns the chart builder directly.
        /// </summary>
        public IRelativeToName<IWidthBuilder<IHeightBuilder<IUserChartBuilder>>> InsertionPoint() {
            return this.insertionPoint;
        }

        /// <summary>
        /// Registers under a fresh GUID string as layer name. The chart builder is created before
        /// the point builder, because the point builder needs it as its continuation.
        /// </summary>
        public override ICanvasObject Construct(CanvasObject canvasObject) {
            this.SetBuilder(this, canvasObject);
            this.AddToLayer(Guid.NewGuid().ToString());
            this.chartBuilder = new ChartBuilder(canvasObject, this);
            this.insertionPoint = new PointBuilder<IWidthBuilder<IHeightBuilder<IUserChartBuilder>>>(this.chartBuilder, this.CanvasObject);
            return this;
        }

        /// <summary>
        /// With no insertion point set there is no box, so the lower corner is pushed to 1e9 and,
        /// below, the upper corner to -1e9, giving an inverted extent.
        /// </summary>
        public override PdfPoint LeftLowerCorner() {
            if (!this.IsValid()) {
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            return this.GetBoundingBox2D().GetLocationAt(LocationRectangle.LeftBottom);
        }
        public override PdfPoint RightTopCorner() {
            if (!this.IsValid()) {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            return this.GetBoundingBox2D().GetLocationAt(LocationRectangle.RightTop);
        }

        public override CanvasType GetCanvasType() {
            return CanvasType.ButtonToggleLayerBuilder;
        }

        public override bool IsValid() {
            if (!this.insertionPoint.IsSet) { return false; }
            return true;
        }

        public override void Create() {
            // isBuild makes Create run only once; it is set before Build, so a repeated call
            // returns early.
            if (this.isBuild) return;

            // ChartCanvas alignment measures against the canvas's current size; other modes use
            // ChartWidth × ChartHeight. For example, if ToValue gives 0.5 on a 100 × 60 size,
            // alignX is 50 and alignY is 30.
            PdfPoint canvasSize = this.chartBuilder.AlignmentObject == ChartAlignment.ChartCanvas ?
                this.chartBuilder.NewCanvas().GetCurrentCanvasSize(true) :
                new PdfPoint(this.chartBuilder.ChartWidth, this.chartBuilder.ChartHeight);
            double alignX = this.chartBuilder.SetHorizontalAlignment.ToValue() * canvasSize.X;
            double alignY = this.chartBuilder.SetVerticalAlignment.ToValue() * canvasSize.Y;
            PdfPoint correctionPoint = new PdfPoint(0, 0);

            BoundingBox2D boundingBox = this.GetBoundingBox2D();
            BoundingBox2D graphAreaBoundingBox2D = this.GetGraphAreaBoundingBox2D();
            // For GraphArea alignment the point is shifted by the gap between the box's left and
            // top edges and the graph area's, so the graph area lands on the alignment point.
            if (this.chartBuilder.AlignmentObject == ChartAlignment.GraphArea) {
                double xDiff = boundingBox.MinimumPoint.X - graphAreaBoundingBox2D.MinimumPoint.X;
                double yDiff = boundingBox.MaximumPoint.Y - graphAreaBoundingBox2D.MaximumPoint.Y;
                correctionPoint = new PdfPoint(xDiff, yDiff);
            }

            this.chartBuilder.IsOnCanvas = true;
            // Divides by Conversion.PointToMillimeter, then takes alignX off x and adds height
            // minus alignY to y. With the numbers above, a scaled (200, 300) becomes (150, 330)
            // before the correction is added.
            this.chartBuilder.InsertionPoint = this.insertionPoint.GetCurrentPageLocationOfPointOnCanvas()
                .DeepCopy().Scale(1 / Conversion.PointToMillimeter)
                .Subtract(alignX, alignY - canvasSize.Y)
                .Add(correctionPoint);
            this.isBuild = true;
            this.chartBuilder.Build();
        }

        /// <summary>
        /// A chart keeps the size it is given, as a table on a canvas does; scaling the canvas
        /// leaves it as it is.
        /// </summary>
        public override void ScaleEverything(double scalingFactor) {
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor) {
        }

        /// <summary>
        /// Unlike Create, it moves down by height plus alignY. Insertion (200, 300), size 100 × 60
        /// and fractions 0.5 give lower-left (150, 210) and upper-right (250, 270).
        /// </summary>
        private BoundingBox2D GetBoundingBox2D() {
            PdfPoint canvasSize = this.chartBuilder.NewCanvas().GetCurrentCanvasSize(true);
            double alignX = this.chartBuilder.SetHorizontalAlignment.ToValue() * canvasSize.X;
            double alignY = this.chartBuilder.SetVerticalAlignment.ToValue() * canvasSize.Y;
            PdfPoint lowerLeft = this.insertionPoint.GetLocation().DeepCopy().Subtract(alignX, canvasSize.Y + alignY);
            PdfPoint upperRight = lowerLeft.DeepCopy().Add(canvasSize);

            return new BoundingBox2D(lowerLeft, upperRight);
        }

        /// <summary>
        /// Removes the graph area's offset from the canvas's lower-left corner from the chart box's
        /// minimum, then spans ChartWidth by ChartHeight from that point.
        /// </summary>
        private BoundingBox2D GetGraphAreaBoundingBox2D() {
            ICanvasBuilderFacade facade = this.chartBuilder.NewCanvas();

            PdfPoint graphAreaPosition      = facade.GetObjectPosition(this.chartBuilder.GetGraphAreaReference()).LeftLowerCorner().Scale(Conversion.PointToMillimeter);
            PdfPoint currentCanvasPosition  = facade.RectanglePosition(LocationRectangle.LeftBottom).LeftLowerCorner(true).DeepCopy().Subtract(graphAreaPosition);
            PdfPoint lowerLeftPoint         = this.GetBoundingBox2D().MinimumPoint.DeepCopy().Subtract(currentCanvasPosition);
            PdfPoint upperRightPoint        = lowerLeftPoint.DeepCopy().Add(this.chartBuilder.ChartWidth, this.chartBuilder.ChartHeight);

            return new BoundingBox2D(lowerLeftPoint, upperRightPoint);
        }
    }
}
