/*
 * Builds a cubic Bézier segment and serves as its path command, with an optional first control
 * point. Control points are set in order through Point1, Point2 and Point3, and the chain may skip
 * Point1. Point1 records that it was used, and Create checks that flag to choose between the
 * six-coordinate and the four-coordinate iText CurveTo. Point3 appends this object to the
 * PathBuilder's Path and returns control to the path builder. Translation, rotation and scaling
 * change all three points together.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Reference;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Curve {
   internal sealed class CurveToCommand : ICurveToBuilder, IBeginCurveToBuilder, IBezierPoint1Builder<IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>>, IBezierPoint3Builder<IPathBuilder> {
        #region Fields

        private readonly PathBuilder pathBuilder;
        /// <summary>
        /// First control point. It is used in drawing only if point1IsSet is true.
        /// </summary>
        private readonly PointBuilder<IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>> point1;
        private readonly PointBuilder<IBezierPoint3Builder<IPathBuilder>> point2;
        private readonly PointBuilder<IPathBuilder> point3;
        /// <summary>
        /// Becomes true when either Point1 overload is called, and it never goes back to false.
        /// </summary>
        private bool point1IsSet;

        #endregion

        #region Constructors

        public CurveToCommand(PathBuilder pathBuilder, CanvasObject canvasObject) {
            this.pathBuilder = pathBuilder;
            this.point1 = new PointBuilder<IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>>(this, canvasObject);
            this.point2 = new PointBuilder<IBezierPoint3Builder<IPathBuilder>>(this, canvasObject);
            this.point3 = new PointBuilder<IPathBuilder>(pathBuilder, canvasObject);
        }

        #endregion

        #region IBoundingBox Methods

        /// <summary>
        /// The bounding box is only the end point, with both corners equal, so the control points
        /// do not widen it.
        /// </summary>
        public PdfPoint LeftLowerCorner() => this.point3.GetLocation();

        public PdfPoint RightTopCorner() => this.point3.GetLocation();

        #endregion

        #region IPathCommand Methods

        /// <summary>
        /// All three points move, including an unused point1, so a later call to Point1 relative to
        /// it stays consistent.
        /// </summary>
        public IPathCommand Translate(double x, double y) {
            this.point1.Offset(x, y);
            this.point2.Offset(x, y);
            this.point3.Offset(x, y);
            return this;
        }

        public IPathCommand Translate(PdfPoint offset) => this.Translate(offset.GetX(), offset.GetY());

        public IPathCommand Rotate(double rotationAngle) {
            this.point1.Rotate(rotationAngle);
            this.point2.Rotate(rotationAngle);
            this.point3.Rotate(rotationAngle);
            return this;
        }

        /// <summary>
        /// Points are converted to current-page locations at drawing time, so earlier transforms
        /// are included.
        /// </summary>
        public void Create() {
            PdfCanvas canvas = this.point1.CanvasObject.CanvasBuilder.PdfCanvas;

            PdfPoint point2 = this.point2.GetCurrentPageLocationOfPointOnCanvas();
            PdfPoint point3 = this.point3.GetCurrentPageLocationOfPointOnCanvas();

            if (this.point1IsSet) {
                PdfPoint point1 = this.point1.GetCurrentPageLocationOfPointOnCanvas();
                // With all three points, the curve runs from the canvas's current point through
                // point1 and point2 to point3.
                canvas.CurveTo(point1.X, point1.Y,
                    point2.X, point2.Y,
                    point3.X, point3.Y);
            }
            else {
                 // Without point1, the four-coordinate call uses the current point as the first
                 // control point, and point2 acts as the second control point.
                 canvas.CurveTo(point2.X, point2.Y, point3.X, point3.Y);
            }
        }

        public void FinishDrawing() {

        }
        public PdfPoint GetEndPoint() => this.point3.GetLocation();

        #endregion

        #region IScale Methods

        public void Scale(double scalingFactor) {
            this.point1.Scale(scalingFactor);
            this.point2.Scale(scalingFactor);
            this.point3.Scale(scalingFactor);
        }

        #endregion

        #region IBezierPoint1Builder

        public IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>> Point1(double x, double y) {
            // The flag is set before the coordinates are stored, so any use of Point1 switches
            // Create to the six-coordinate form.
            this.point1IsSet = true;
            return this.point1.InsertionPoint(x, y);
        }

        public IRelativeToName<IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>> Point1() {
            // The relative-placement overload sets the flag too, even before a location is
            // actually given.
            this.point1IsSet = true;
            return this.point1;
        }

        public IBezierPoint3Builder<IPathBuilder> Point2(double x, double y) => this.point2.InsertionPoint(x, y);

        public IRelativeToName<IBezierPoint3Builder<IPathBuilder>> Point2() => this.point2;

        public IPathBuilder Point3(double x, double y) {
            // The command joins the path only when the end point is given, and each call adds it
            // again.
            this.pathBuilder.Path.Add(this);
            return this.point3.InsertionPoint(x, y);
        }

        public IRelativeToName<IPathBuilder> Point3() {
            this.pathBuilder.Path.Add(this);
            return this.point3;
        }

        #endregion
    }
}
