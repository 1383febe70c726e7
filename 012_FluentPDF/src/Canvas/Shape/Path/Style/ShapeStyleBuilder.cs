/*
 * Holds the drawing style of one path and draws the path into its layer. Style setters record line
 * style, opacity, the even-odd rule, colours and line width, and the geometry calls pass through
 * to the PathBuilder. Construct must run first, because it creates the fill and stroke colour
 * builders that the colour methods and the drawing use. Create opens the layer and applies the
 * style to the PdfCanvas. It then runs every path command, adding any commands that appear during
 * that work, and paints with the operator chosen from the colours that are set. Finally it closes
 * the layer. IsValid and the bounding-box overrides let a path with nothing to draw be recognised.
 */
using FluentPDF.ColorScheme.ColorSchemeBuilder;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.Layer;
using iText.Kernel.Colors;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Extgstate;
using MoreLinq;
using System;
using System.Linq;

namespace FluentPDF.Canvas.Shape.Path.Style {
    internal sealed class ShapeStyleBuilder : CanvasObjectBuilder<IShapeStyleBuilder>, IShapeStyleBuilder {
        #region Fields

        private Enum.LineStyle lineStyle = Enum.LineStyle.Solid;
        /// <summary>
        /// Null means no transparency state is written.
        /// </summary>
        private double? opacity;
        /// <summary>
        /// Used only when a fill is drawn. A stroke-only path ignores it.
        /// </summary>
        private bool evenOddRule;
        private readonly PathBuilder pathBuilder;
        /// <summary>
        /// Width in points, which SetStyle writes directly to the canvas.
        /// </summary>
        internal double StrokeLineWidthUnitInPoints = 0.1f;
        /// <summary>
        /// Null until Construct runs.
        /// </summary>
        internal ColorBuilder<IShapeStyleBuilder> StrokeColor;
        private ColorBuilder<IShapeStyleBuilder> fillColor;

        #endregion

        #region Constructors

        public ShapeStyleBuilder(PathBuilder pathBuilder) => this.pathBuilder = pathBuilder;

        #endregion

        #region IShapeStyleBuilder Methods

        /// <summary>
        /// Rotation and translation go to the path's commands, and this builder is returned so
        /// styling can continue.
        /// </summary>
        public IShapeStyleBuilder Rotate(double angle) {
            this.pathBuilder.Rotate(angle);
            return this;
        }

        public IShapeStyleBuilder Translate(double x, double y) {
            this.pathBuilder.Translate(x, y);
            return this;
        }

        public IShapeStyleBuilder Translate(PdfPoint offset) {
            this.pathBuilder.Translate(offset);
            return this;
        }

        public IShapeStyleBuilder LineStyle(Enum.LineStyle inputLineStyle) {
            this.lineStyle = inputLineStyle;
            return this;
        }

        public IShapeStyleBuilder PointStyle(Enum.PointStyle pointStyle, bool filled = true) {
            return this;
        }

        public IShapeStyleBuilder EvenOdd() {
            this.evenOddRule = true;
            return this;
        }

        public IShapeStyleBuilder Opacity(double inputOpacity) {
            this.opacity = inputOpacity;
            return this;
        }

        public IShapeStyleBuilder Fill(Enum.Color color) {
            this.fillColor.SetColor(color);
            return this;
        }

        public IShapeStyleBuilder Fill(string hexColor) {
            this.fillColor.SetHEXColor(hexColor);
            return this;
        }
        public IColorSchemeValueBuilder<IShapeStyleBuilder> FillColorScheme() => this.fillColor;

        public IShapeStyleBuilder Stroke(Enum.Color color) {
            this.StrokeColor.SetColor(color);
            return this;
        }

        public IShapeStyleBuilder Stroke(string hexColor) {
            this.StrokeColor.SetHEXColor(hexColor);
            return this;
        }

        public IColorSchemeValueBuilder<IShapeStyleBuilder> StrokeColorScheme() => this.StrokeColor;

        public IShapeStyleBuilder LineWidth(double lineWidth) {
            this.StrokeLineWidthUnitInPoints = lineWidth;
            return this;
        }

        public IShapeStyleBuilder LineWidthMillimeter(double lineWidth) {
            // The given width is multiplied by Conversion.PointToMillimeter before it is stored.
            // For example, 2 becomes 2 × PointToMillimeter.
            this.StrokeLineWidthUnitInPoints = lineWidth * Conversion.PointToMillimeter;
            return this;
        }

        #endregion

        #region ValidObject Methods

        public override PdfPoint LeftLowerCorner() {
            if (!this.IsValid()) {
                // An empty or undrawable path reports a lower corner at (10^9, 10^9), above and to
                // the right of its upper corner.
                return new PdfPoint(Math.Pow(10.0, 9.0), Math.Pow(10.0, 9.0));
            }

            return this.pathBuilder.LeftLowerCorner();
        }

        public override PdfPoint RightTopCorner() {
            if (!this.IsValid()) {
                // The upper corner is set to (-10^9, -10^9), so the reported box is inverted.
                return new PdfPoint(-Math.Pow(10.0, 9.0), -Math.Pow(10.0, 9.0));
            }

            return this.pathBuilder.RightTopCorner();
        }
        public override void ScaleEverything(double scalingFactor) {
            this.ScaleEverythingExceptFontSize(scalingFactor);
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor) {
            // Only the stroke width is scaled, because a path has no font size. A width of 0.5
            // scaled by 2 becomes 1.0.
            this.StrokeLineWidthUnitInPoints *= scalingFactor;
        }

        /// <summary>
        /// A path counts as drawable only if it has commands and has something visible or
        /// clickable: a stroke, a fill, or an action. A colour equal to transparent (white, as RGB
        /// drops the alpha) counts the same as no colour, but Construct gives every shape an
        /// action, so any path with commands counts as drawable.
        /// </summary>
        public override bool IsValid() {
            // A path with no commands is never valid, whatever colours are set.
            if (!this.pathBuilder.Path.Any()) {
                return false;
            }

            // Transparent is turned into an RGB DeviceRgb for the comparison. The Action check is
            // reached only when neither stroke nor fill counts as a colour.
            if (this.StrokeColor.GetColor() == null || this.StrokeColor.GetColor().Equals(new DeviceRgb(System.Drawing.Color.Transparent))) {
                if (this.fillColor.GetColor() == null || this.fillColor.GetColor().Equals(new DeviceRgb(System.Drawing.Color.Transparent))) {
                    if (this.Action == null) {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region ICanvas Methods

        public override void SetGroup() => this.pathBuilder.SetGroup();

        /// <summary>
        /// The layer must be opened before drawing and closed after painting, so all the path's
        /// operators land inside that layer.
        /// </summary>
        public override void Create() {
            LayerService layerService = this.CanvasObject.GetLayerService();
            PdfCanvas canvas = layerService.GetPdfCanvas();
            layerService.BeginLayer(this.GetLayerName());

            this.SetStyle(canvas);

            int pathCount = this.pathBuilder.Path.Count;
            // j starts past the original commands, so commands added to Path while another
            // command's Create runs are drawn once. They are drawn right after the command that
            // added them, in the order they were added.
            int j = pathCount;

            for (int i = 0; i < pathCount; i++) {
                this.pathBuilder.Path[i].Create();
                // Count is read again on each pass, so commands added by a command created here
                // are drawn too.
                for (; j < this.pathBuilder.Path.Count; j++) {
                    this.pathBuilder.Path[j].Create();
                }
            }

            // Painting comes after all construction operators, because PDF paints the whole
            // current path at once.
            this.DrawPath(canvas);

            // FinishDrawing runs after painting, and it also runs for commands added during
            // Create.
            foreach (var pathCommand in this.pathBuilder.Path) {
                pathCommand.FinishDrawing();
            }


            layerService.EndLayer();
        }


        public override void CreateAction() {
            // The special case applies only to a two-command path with a stroke builder and a
            // width over 3 points. There the hit box is widened by half the stroke width on each
            // side.
            if (this.pathBuilder.Path.Count == 2
                && this.StrokeColor != null
                && 3.0 < this.StrokeLineWidthUnitInPoints) {
                // Copies are taken because the chains below change pointA and pointB in place;
                // their results are not assigned.
                PdfPoint pointA = this.pathBuilder.LeftLowerCorner().DeepCopy();
                PdfPoint pointB = this.pathBuilder.RightTopCorner().DeepCopy();
                // For example, a width of 4 points gives 2 points on each side of the line.
                double distanceToThick =  this.StrokeLineWidthUnitInPoints / 2.0;

                // The vector from pointA to pointB is turned to its counter-clockwise
                // perpendicular and made unit length. It is then scaled by the half width divided
                // by PointToMillimeter. Because of that division, the later multiplication by
                // PointToMillimeter leaves exactly the half width.
                PdfPoint vectorOrthogonalToDirectionOfThickPointsForHorizontalLine = new PdfPoint(
                    pointA,
                    pointB).PerpendicularCounterClockwise().ConvertToUnitVector()
                        .Scale(distanceToThick / Conversion.PointToMillimeter);

                // pointA becomes the per-axis minimum of itself and itself shifted by plus or
                // minus the perpendicular. It is then scaled and shifted by the negated canvas
                // offset.
                pointA
                    .MinimumSize(pointA.DeepCopy().Add(vectorOrthogonalToDirectionOfThickPointsForHorizontalLine))
                    .MinimumSize(pointA.DeepCopy().Subtract(vectorOrthogonalToDirectionOfThickPointsForHorizontalLine))
                    .Scale(Conversion.PointToMillimeter)
                    .Subtract(this.CanvasObject.CanvasBuilder.Offset);


                // pointB is widened the same way using maxima, so the box covers both edges of the
                // thick stroke.
                pointB
                    .MaximumSize(pointB.DeepCopy().Add(vectorOrthogonalToDirectionOfThickPointsForHorizontalLine))
                    .MaximumSize(pointB.DeepCopy().Subtract(vectorOrthogonalToDirectionOfThickPointsForHorizontalLine))
                    .Scale(Conversion.PointToMillimeter)
                    .Subtract(this.CanvasObject.CanvasBuilder.Offset);

                ActionObject.CreateAction(new BoundingBox2D(pointA, pointB), this.CanvasObject.GetLayerService(), this.CanvasObject.LayerName, 6.0);
            }
            else {
                // Every other path uses the base action creation with the same value of 6.0.
                this.CreateAction(6.0);
            }
        }
        public override CanvasType GetCanvasType() => this.pathBuilder.GetCanvasType();

        #endregion

        #region StaticBuilder Methods

        public override ICanvasObject Construct(CanvasObject canvasObject) {
            // These builders must exist before any Fill, Stroke, colour-scheme call, IsValid or
            // Create, because all of them use these fields without a null check.
            this.fillColor = new ColorBuilder<IShapeStyleBuilder>(this, canvasObject);
            this.StrokeColor = new ColorBuilder<IShapeStyleBuilder>(this, canvasObject);

            this.Cast<IPathBuilder>(this.pathBuilder, this);
            return this;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Line width is always set. Stroke and fill colours are set only when they are DeviceRgb,
        /// so a missing colour keeps whatever the canvas already has.
        /// </summary>
        public void SetStyle(PdfCanvas pdfCanvas) {
            pdfCanvas.SetLineWidth((float)this.StrokeLineWidthUnitInPoints);
            if (this.StrokeColor?.GetColor() is DeviceRgb strokeColor) {
                pdfCanvas.SetStrokeColor(strokeColor);
            }
            if (this.fillColor?.GetColor() is DeviceRgb fillColor) {
                pdfCanvas.SetFillColor(fillColor);
            }

            if (this.lineStyle == Enum.LineStyle.Dashed) {
                // iText's SetLineDash takes the on length, the off length and the phase, here 3, 5
                // and 1.
                pdfCanvas.SetLineDash(3, 5, 1);
            }

            if (this.opacity.HasValue) {
                // Opacity is clamped to the range 0 to 1, so 1.4 becomes 1 and -0.2 becomes 0. The
                // same value is then set for both fill and stroke.
                float opacity = (float)Math.Max(Math.Min(this.opacity.Value, 1.0), 0.0);
                pdfCanvas.SetExtGState(new PdfExtGState().SetFillOpacity(opacity));
                pdfCanvas.SetExtGState(new PdfExtGState().SetStrokeOpacity(opacity));
            }
        }

        internal DeviceRgb GetArrowColor() {
            // A fill colour takes precedence over a stroke colour, and the result is null when
            // neither is set.
            if (this.fillColor.GetColor() != null) {
                return this.fillColor.GetColor();
            }

            return this.StrokeColor.GetColor();
        }

        /// <summary>
        /// The paint operator depends on which colours are non-null. Fill with stroke, or fill
        /// alone, uses the even-odd variant when EvenOdd was called. With no colour, EndPath
        /// discards the path without painting it.
        /// </summary>
        private void DrawPath(PdfCanvas pdfCanvas) {
            if (this.fillColor.GetColor() != null && this.StrokeColor.GetColor() != null) {
                if (this.evenOddRule) {
                    pdfCanvas.EoFillStroke();
                }
                else {
                    pdfCanvas.FillStroke();
                }
            }
            else if (this.fillColor.GetColor() != null) {
                if (this.evenOddRule) {
                    pdfCanvas.EoFill();
                }
                else { pdfCanvas.Fill(); }
            }
            else if (this.StrokeColor.GetColor() != null) {
                pdfCanvas.Stroke();
            }
            else {
                pdfCanvas.EndPath();
            }
        }

        #endregion
    }
}
