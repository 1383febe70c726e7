/*
 * Builds a Bézier segment whose final control point equals its end point, and then serves as that
 * segment's path command. It uses the iText CurveFromTo call, which takes only the first control
 * point and the end point. The builder chain runs Point1 and then Point3. Point3 appends this
 * object to the PathBuilder's Path and returns to the path builder. Transforms move both stored
 * points together. At drawing time Create turns them into current-page coordinates and emits the
 * curve on the canvas builder's PdfCanvas.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Curve {
    internal sealed class CurveFromToBuilder : ICurveFromToBuilder, IBezierPoint1Builder<IBezierPoint3Builder<IPathBuilder>>, IBezierPoint3Builder<IPathBuilder> {
        #region Fields

        private readonly PathBuilder pathBuilder;
        /// <summary>
        /// First control point; its parent is this object, so the chain continues at Point3.
        /// </summary>
        private readonly PointBuilder<IBezierPoint3Builder<IPathBuilder>> point1;
        /// <summary>
        /// End point; its parent is the path builder, so finishing this point ends the curve chain.
        /// </summary>
        private readonly PointBuilder<IPathBuilder> point3;

        #endregion

        #region Constructors

        public CurveFromToBuilder(PathBuilder pathBuilder, CanvasObject canvasObject) {
            this.pathBuilder = pathBuilder;
            this.point1 = new PointBuilder<IBezierPoint3Builder<IPathBuilder>>(this, canvasObject);
            this.point3 = new PointBuilder<IPathBuilder>(pathBuilder, canvasObject);
        }

        #endregion

        #region IBoundingBox Methods

        /// <summary>
        /// Takes the per-axis minimum of a copy of point1 and point3, so the box spans only the
        /// control point and the end point. The copy keeps point1's own location unchanged. For
        /// example, (2,5) and (4,1) give (2,1).
        /// </summary>
        public PdfPoint LeftLowerCorner() => this.point1.GetLocation().DeepCopy().MinimumSize(this.point3);

        /// <summary>
        /// Takes the per-axis maximum in the same way, so (2,5) and (4,1) give (4,5).
        /// </summary>
        public PdfPoint RightTopCorner() => this.point1.GetLocation().DeepCopy().MaximumSize(this.point3);

        #endregion

        #region IPathCommand Methods

        /// <summary>
        /// Both points are offset by the same amount, so the shape of the curve is preserved.
        /// </summary>
        public IPathCommand Translate(double x, double y) {
            this.point1.Offset(x, y);
            this.point3.Offset(x, y);
            return this;
        }

        public IPathCommand Translate(PdfPoint offset) => this.Translate(offset.GetX(), offset.GetY());

        public IPathCommand Rotate(double rotationAngle) {
            this.point1.Rotate(rotationAngle);
            this.point3.Rotate(rotationAngle);
            return this;
        }

        /// <summary>
        /// Positions are read at drawing time, so any translation, rotation or scaling done earlier
        /// is already applied.
        /// </summary>
        public void Create() {
            CanvasBuilder canvasBuilder = this.point1.CanvasObject.CanvasBuilder;

            PdfPoint point1 = this.point1.GetCurrentPageLocationOfPointOnCanvas();
            PdfPoint point3 = this.point3.GetCurrentPageLocationOfPointOnCanvas();

            // The start point is not passed here. The curve starts at the canvas's current point,
            // which earlier path commands must have set.
            canvasBuilder.PdfCanvas.CurveFromTo(
                point1.X, point1.Y,
                point3.X, point3.Y);
        }
        public void FinishDrawing() {

        }
        /// <summary>
        /// Returns the stored location of the end point, not a page-converted copy.
        /// </summary>
        public PdfPoint GetEndPoint() => this.point3.GetLocation();

        #endregion

        #region IScale Methods

        public void Scale(double scalingFactor) {
            this.point1.Scale(scalingFactor);
            this.point3.Scale(scalingFactor);
        }

        #endregion

        #region IBezierPoint1Builder<IBezierPoint3Builder<IPathBuilder>> Methods

        /// <summary>
        /// InsertionPoint returns the point builder's parent, which is this object, so the chain
        /// continues at Point3.
        /// </summary>
        public IBezierPoint3Builder<IPathBuilder> Point1(double x, double y) => this.point1.InsertionPoint(x, y);

        public IRelativeToName<IBezierPoint3Builder<IPathBuilder>> Point1() => this.point1;

        public IPathBuilder Point3(double x, double y) {
            // Completing the end point is what registers this curve on the path, and each call
            // adds it again.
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
