/*
 * Draws a line load between two points as a stroked outline: the base line plus two tips set
 * perpendicular to it, at lengths scaled from the start and end values. For tension the arrows run
 * from the line to the tips, and for compression from the tips to the line. ScaleForces stores the
 * tip lengths and must run before Create or SetGroup, which read them; the two corner methods call
 * it themselves. When one end is tension and the other compression, the load is split where the
 * line between the tips crosses the base line, and each part is drawn as its own triangle.
 * SetGroup places a multi-leader at the tips' midpoint or at that crossing.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.LineLoad
{
    using FluentPDF.Common;
    using FluentPDF.Canvas.Shape.Path;
    using FluentPDF.Canvas.Shape.Structure.Common;
    using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
    using FluentPDF.Common;
    using FluentPDF.Common.Scaling;
    using FluentPDF.Common.Style;
    using FluentPDF.Enum;
    using FluentPDF.File;
    using iText.Kernel.Colors;
    using System;

    internal sealed class LineLoadForce : IForceBoundingBox, IFluentInterface, IScale
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly CanvasObject canvasObject;
        internal FluentPDF.Common.PointBuilder.PointBuilder<IEndPointBuilder<ILineLoadBuilder>> StartPoint;
        internal FluentPDF.Common.PointBuilder.PointBuilder<ILineLoadBuilder> EndPoint;
        internal double StartValue;
        internal double EndValue;
        /// <summary>
        /// Tip lengths set only by ScaleForces; they stay 0 until it has run, so tips then sit on
        /// the line itself.
        /// </summary>
        private double startLength;
        private double endLength;
        /// <summary>
        /// Chooses the side of the line each tip is drawn on (see GetVector) and whether arrows
        /// point out of or into the line.
        /// </summary>
        internal bool IsStartValueTension;
        internal bool IsEndValueTension;
        /// <summary>
        /// Default stroke colour. Create overwrites it with TensionColor or CompressionColor when
        /// both ends agree, so the change stays for later calls.
        /// </summary>
        internal DeviceRgb Color = FluentPDF.Common.Conversion.Color(FluentPDF.Enum.Color.Red);
        /// <summary>
        /// When null, the mixed tension/compression drawing fills this from Color before use.
        /// </summary>
        internal DeviceRgb CompressionColor;
        internal DeviceRgb TensionColor;
        internal bool AddReactionEqualActionICon;

        internal LineLoadForce(CanvasObject canvasObject, ILineLoadBuilder lineLoadBuilder)
        {
            this.canvasObject = canvasObject;
            this.pdfBuilder = canvasObject.PdfBuilder;
            this.StartPoint = new FluentPDF.Common.PointBuilder.PointBuilder<IEndPointBuilder<ILineLoadBuilder>>(lineLoadBuilder, canvasObject);
            this.EndPoint = new FluentPDF.Common.PointBuilder.PointBuilder<ILineLoadBuilder>(lineLoadBuilder, canvasObject);
        }

        /// <summary>
        /// Builds the lower-left corner from the two line ends and both scaled tips, so the box
        /// covers the whole drawn load for the given maxValue.
        /// </summary>
        public FluentPDF.Common.PdfPoint LeftLowerCorner(double maxValue)
        {
            this.ScaleForces(maxValue);
            PdfPoint vec = this.GetVector(this.IsStartValueTension);
            PdfPoint vec2 = this.GetVector(this.IsEndValueTension);
            // A zero vector means StartPoint equals EndPoint, so no perpendicular exists; a
            // far-off point of 10^6 in both axes is returned instead of a corner.
            if (vec.Equals(new PdfPoint(0.0d, 0.0d)))
            {
                return new PdfPoint(Math.Pow(10d, 6d), Math.Pow(10, 6));
            }
            var startForcePoint = this.StartPoint.GetLocation().DeepCopy().Add(vec.ScaleToSize(startLength));
            PdfPoint endForcePoint = this.EndPoint.GetLocation().DeepCopy().Add(vec2.ScaleToSize(endLength));
            return this.StartPoint.GetLocation().DeepCopy().MinimumSize(this.EndPoint).MinimumSize(startForcePoint).MinimumSize(endForcePoint);
        }

        /// <summary>
        /// Mirror of LeftLowerCorner, taking the greatest coordinates over the same four points.
        /// </summary>
        public FluentPDF.Common.PdfPoint RightTopCorner(double maxValue)
        {
            this.ScaleForces(maxValue);
            PdfPoint vec = this.GetVector(this.IsStartValueTension);
            PdfPoint vec2 = this.GetVector(this.IsEndValueTension);
            // A coincident start and end yields the tiny point 10^-6 in both axes instead of a
            // corner.
            if (vec.Equals(new PdfPoint(0.0d, 0.0d)))
            {
                return new PdfPoint(Math.Pow(10d, -6d), Math.Pow(10, -6));
            }
            var startForcePoint = this.StartPoint.GetLocation().DeepCopy().Add(vec.ScaleToSize(startLength));
            PdfPoint endForcePoint = this.EndPoint.GetLocation().DeepCopy().Add(vec2.DeepCopy().ScaleToSize(endLength));
            return this.StartPoint.GetLocation().DeepCopy().MaximumSize(this.EndPoint).MaximumSize(startForcePoint).MaximumSize(endForcePoint);
        }

        /// <summary>
        /// Only the endpoint positions scale; StartValue, EndValue and the tip lengths stay as they
        /// are.
        /// </summary>
        public void Scale(double scalingFactor)
        {
            this.StartPoint.Scale(scalingFactor);
            this.EndPoint.Scale(scalingFactor);
        }

        /// <summary>
        /// Largest magnitude of the two ends, ignoring sign, e.g. start -4 and end 3 give 4.
        /// </summary>
        internal double AbsoluteForce()
        {
            return Math.Max(Math.Abs(this.StartValue), Math.Abs(this.EndValue));
        }

        internal void Create()
        {
            var pdfCanvas = canvasObject.GetLayerService().GetPdfCanvas();
            // Nothing is drawn when both magnitudes fall below 10^-d, where d is the decimal
            // rounding setting; with d = 2, loads under 0.01 at both ends are skipped.
            if (Math.Max(Math.Abs(this.StartValue), Math.Abs(this.EndValue)) < Math.Pow(10d, (-pdfBuilder.Settings.Decimal.GetDecimalRounding())))
            {
                return;
            }
            PdfPoint vec = this.GetVector(this.IsStartValueTension);
            PdfPoint vec2 = this.GetVector(this.IsEndValueTension);
            if (vec.Equals(new PdfPoint(0.0d, 0.0d)))
            {
                return;
            }
            PdfPoint startForcePoint = this.StartPoint.GetLocation().DeepCopy().Translate(vec.ScaleToSize(this.startLength));
            PdfPoint endForcePoint = this.EndPoint.GetLocation().DeepCopy().Translate(vec2.ScaleToSize(this.endLength));
            // Ends that differ in tension/compression cannot form one polygon without crossing, so
            // they are drawn as two triangles instead.
            if (this.IsStartValueTension != this.IsEndValueTension)
            {
                CreateTensionCompressionLineLoad(startForcePoint, endForcePoint);
                return;
            }

            if (this.IsStartValueTension)
            {
                if (this.TensionColor != null)
                {
                    this.Color = this.TensionColor;
                }
            }
            else
            {
                if (this.CompressionColor != null)
                {
                    this.Color = this.CompressionColor;
                }
            }

            if (this.AddReactionEqualActionICon)
            {
                // The icon angle follows the start side's tip direction unless StartValue is zero,
                // in which case the end side's is used.
                var angle = 0d < Math.Abs(StartValue) ? -new PdfPoint(StartPoint, startForcePoint).GetAngle() : -new PdfPoint(EndPoint, endForcePoint).GetAngle();
                ActionReactionIcon(pdfCanvas, Color, StartPoint.GetLocation().DeepCopy(), EndPoint.GetLocation().DeepCopy(), angle);
            }

            IPathBuilder arrowBuilder = pdfBuilder.ContinueCanvas().AddShape();
            // Tension path: start at the line, go out to each tip and return along the base.
            // Compression path: start at the start tip, go into each line end and back to the
            // tips.
            if (this.IsStartValueTension)
            {
                arrowBuilder.MoveTo(StartPoint.X, StartPoint.Y);

                // An arrow head is drawn only where that end's value is above the rounding
                // threshold, so a triangular load with one zero end gets a plain line there.
                if (Math.Pow(10d, (-pdfBuilder.Settings.Decimal.GetDecimalRounding())) < Math.Abs(StartValue))
                {
                    arrowBuilder
                        .ArrowTo(startForcePoint.GetX(), startForcePoint.GetY())
                        .ArrowLineWidth(0)
                        .SetArrowSize(this.ArrowSize());
                }
                else
                {
                    arrowBuilder.LineTo(startForcePoint.GetX(), startForcePoint.GetY());
                }

                if (Math.Pow(10d, (-pdfBuilder.Settings.Decimal.GetDecimalRounding())) < Math.Abs(EndValue))
                {
                    // The second arrow is drawn with ArrowComesFromNextPoint, unlike the first.
                    arrowBuilder
                        .ArrowTo(endForcePoint.GetX(), endForcePoint.GetY())
                        .ArrowLineWidth(0)
                        .ArrowComesFromNextPoint()
                        .SetArrowSize(this.ArrowSize());
                }
                else
                {
                    arrowBuilder.LineTo(endForcePoint.GetX(), endForcePoint.GetY());
                }

                arrowBuilder
                    .LineTo(this.EndPoint.X, this.EndPoint.Y)
                    .LineTo(this.StartPoint.X, this.StartPoint.Y)
                    .Close()
                    .Set()
                    .LineWidth(this.LineWidth())
                    .Stroke(FluentPDF.Common.Conversion.RGBToHEX(Color))
                    .AddToLayer(this.canvasObject.LayerName)
                    .Build();

                return;
            }

            arrowBuilder.MoveTo(startForcePoint.GetX(), startForcePoint.GetY());

            if (Math.Pow(10d, (-pdfBuilder.Settings.Decimal.GetDecimalRounding())) < Math.Abs(StartValue))
            {
                arrowBuilder
                    .ArrowTo(StartPoint.X, StartPoint.Y)
                    .ArrowLineWidth(0)
                    .SetArrowSize(this.ArrowSize());
            }
            else
            {
                arrowBuilder.LineTo(StartPoint.X, StartPoint.Y);
            }

            if (Math.Pow(10d, (-pdfBuilder.Settings.Decimal.GetDecimalRounding())) < Math.Abs(EndValue))
            {
                arrowBuilder
                    .ArrowTo(EndPoint.X, EndPoint.Y)
                    .ArrowLineWidth(0)
                    .ArrowComesFromNextPoint()
                    .SetArrowSize(this.ArrowSize());
            }
            else
            {
                arrowBuilder.LineTo(EndPoint.X, EndPoint.Y);
            }

            arrowBuilder
                .LineTo(endForcePoint.GetX(), endForcePoint.GetY())
                .LineTo(startForcePoint.GetX(), startForcePoint.GetY())
                .Close()
                .Set()
                .LineWidth(this.LineWidth())
                .Stroke(FluentPDF.Common.Conversion.RGBToHEX(Color))
                .AddToLayer(this.canvasObject.LayerName)
                .Build();
        }

        /// <summary>
        /// Returns without placing a leader when no builder is given, when both values round to
        /// zero, or when the line has no length, matching the skips in Create.
        /// </summary>
        public void SetGroup(ForceMultiLeaderBuilder<ILineLoadBuilder> forceMultiLeader)
        {
            if (forceMultiLeader == null)
            {
                return;
            }

            if (Math.Max(Math.Abs(this.StartValue), Math.Abs(this.EndValue)) < Math.Pow(10d, (-pdfBuilder.Settings.Decimal.GetDecimalRounding())))
            {
                return;
            }

            PdfPoint vec = this.GetVector(this.IsStartValueTension);
            PdfPoint vec2 = this.GetVector(this.IsEndValueTension);
            if (vec.Equals(new PdfPoint(0.0d, 0.0d)))
            {
                return;
            }

            PdfPoint startForcePoint = this.StartPoint.GetLocation().DeepCopy().Translate(vec.ScaleToSize(this.startLength));
            PdfPoint endForcePoint = this.EndPoint.GetLocation().DeepCopy().Translate(vec2.ScaleToSize(this.endLength));
            ForceMultiLeader(forceMultiLeader, startForcePoint, endForcePoint);
        }

        private void ForceMultiLeader(ForceMultiLeaderBuilder<ILineLoadBuilder> forceMultiLeader, PdfPoint startForcePoint, PdfPoint endForcePoint)
        {
            if (forceMultiLeader != null)
            {
                // Default anchor is the midpoint between the two tips: the start tip plus half the
                // start-to-end-tip vector.
                PdfPoint renderDimPoint = startForcePoint
                    .DeepCopy()
                    .Translate(new PdfPoint(startForcePoint, endForcePoint).Scale(0.5));

                if (this.IsStartValueTension != this.IsEndValueTension)
                {
                    // For mixed tension/compression, the anchor moves to where the load changes
                    // side of the line.
                    renderDimPoint = GetLineForceIntersection();
                }

                PdfPoint dogLegDirection;

                // Dog leg direction for the leader
                if (Math.Abs(Math.Abs(new PdfPoint(startForcePoint, endForcePoint).ConvertToUnitVector().DotProduct(new PdfPoint(1, 0))) - 1) < .01)
                {
                    dogLegDirection = new PdfPoint(StartPoint, startForcePoint).ConvertToUnitVector();
                }
                else
                {
                    dogLegDirection = new PdfPoint(1, 1);
                }

                forceMultiLeader.AddToCanvas(renderDimPoint, dogLegDirection);
            }
        }


        /// <summary>
        /// Converts each value to a drawing length relative to maxValue through the size settings,
        /// then divides by Conversion.PointToMillimeter.
        /// </summary>
        internal void ScaleForces(double maxValue)
        {
            this.startLength = pdfBuilder.Settings.Sizes.ConvertLineForce(this.StartValue, maxValue) / Conversion.PointToMillimeter;
            this.endLength = pdfBuilder.Settings.Sizes.ConvertLineForce(this.EndValue, maxValue) / Conversion.PointToMillimeter;
        }

        private void CreateTensionCompressionLineLoad(PdfPoint startForcePoint, PdfPoint endForcePoint)
        {
            // Missing part colours fall back to Color; the fallback is written into the fields, so
            // later calls see it too.
            if (this.CompressionColor == null)
            {
                CompressionColor = Color;
            }

            if (this.TensionColor == null)
            {
                TensionColor = Color;
            }

            PdfPoint intersection = GetLineForceIntersection();
            // The crossing point is the shared apex of both triangles; without it neither part can
            // be built.
            if (intersection == null)
            {
                throw new ArgumentException("No intersection for line load");
            }

            // start
            IPathBuilder startArrowBuilder = pdfBuilder.ContinueCanvas().AddShape();
            var startColor = this.IsStartValueTension ? this.TensionColor : this.CompressionColor;
            // Each triangle runs from the crossing to a line end and its tip, then Close returns
            // to the crossing.
            startArrowBuilder.MoveTo(intersection.GetX(), intersection.GetY());
            if (this.IsStartValueTension)
            {
                startArrowBuilder.LineTo(StartPoint.X, StartPoint.Y)
                    .ArrowTo(startForcePoint.GetX(), startForcePoint.GetY())
                    .ArrowLineWidth(0)
                    .SetArrowSize(this.ArrowSize());
            }
            else
            {
                startArrowBuilder.LineTo(startForcePoint.GetX(), startForcePoint.GetY())
                    .ArrowTo(StartPoint.X, StartPoint.Y)
                    .ArrowLineWidth(0)
                    .SetArrowSize(this.ArrowSize());
            }

            startArrowBuilder
                .Close()
                .AddToLayer(this.canvasObject.LayerName)
                .Set()
                .LineWidth(this.LineWidth())
                .Stroke(FluentPDF.Common.Conversion.RGBToHEX(startColor))
                .Build();

            // end
            IPathBuilder endArrowBuilder = pdfBuilder.ContinueCanvas().AddShape();
            var endColor = this.IsEndValueTension ? this.TensionColor : this.CompressionColor;
            endArrowBuilder.MoveTo(intersection.GetX(), intersection.GetY());
            if (this.IsEndValueTension)
            {
                endArrowBuilder
                    .LineTo(EndPoint.X, EndPoint.Y)
                    .ArrowTo(endForcePoint.GetX(), endForcePoint.GetY())
                    .ArrowLineWidth(0)
                    .SetArrowSize(this.ArrowSize());
            }
            else
            {
                endArrowBuilder.LineTo(endForcePoint.GetX(), endForcePoint.GetY())
                    .ArrowTo(EndPoint.X, EndPoint.Y)
                    .ArrowLineWidth(0)
                    .SetArrowSize(this.ArrowSize());
            }

            endArrowBuilder
                .Close()
                .AddToLayer(this.canvasObject.LayerName)
                .Set()
                .LineWidth(this.LineWidth())
                .Stroke(FluentPDF.Common.Conversion.RGBToHEX(endColor))
                .Build();

            // One icon per part, each centred on its own stretch of base line (crossing to end,
            // start to crossing) and coloured like that part.
            if (AddReactionEqualActionICon)
            {
                var pdfCanvas = canvasObject.CanvasBuilder.PdfCanvas;
                ActionReactionIcon(pdfCanvas, endColor, intersection.DeepCopy(), EndPoint.GetLocation().DeepCopy(), -new PdfPoint(EndPoint, endForcePoint).GetAngle());
                ActionReactionIcon(pdfCanvas, startColor, StartPoint.GetLocation().DeepCopy(), intersection.DeepCopy(), -new PdfPoint(StartPoint, startForcePoint).GetAngle());
            }
        }

        /// <summary>
        /// Finds where the load changes side. The raw StartValue and EndValue, not the scaled
        /// lengths, are laid off along one shared perpendicular, so the signs of the values decide
        /// which side each end falls on. Only the ratio matters for the crossing, so the scale is
        /// irrelevant here.
        /// </summary>
        private PdfPoint GetLineForceIntersection()
        {
            PdfPoint startLineLocation = StartPoint.GetLocation().DeepCopy();
            PdfPoint endLineLocation = EndPoint.GetLocation().DeepCopy();
            PdfPoint unitVec = new PdfPoint(startLineLocation, endLineLocation).Rotate(Math.PI / 2);
            PdfPoint startForcePoint = startLineLocation.Translate(unitVec.DeepCopy().ScaleToSize(StartValue));
            PdfPoint endForcePoint = endLineLocation.Translate(unitVec.DeepCopy().ScaleToSize(EndValue));

            return GetIntersection(startForcePoint, endForcePoint);
        }

        private double ArrowSize()
        {
            // Uses the length a unit load converts to, divided by 15; LineWidth and the icon size
            // are derived from this.
            return canvasObject.PdfBuilder.Settings.Sizes.ConvertLineForce(1, 1) / 15;
        }

        private double LineWidth()
        {
            return ArrowSize() / 10d;
        }

        /// <summary>
        /// Intersects the base line p1 + t·s1 with the line through the two tips. r is
        /// perpendicular to the tip direction s2, and t solves r·(p1 + t·s1 − startForcePoint) = 0.
        /// Example: base (0,0) to (10,0) and tips (0,2) and (10,-3) give s2 = (10,-5) and r =
        /// ±(5,10), so t = 20/50 = 0.4 and the result is (4,0).
        /// </summary>
        public PdfPoint GetIntersection(PdfPoint startForcePoint, PdfPoint endForcePoint)
        {
            var p1 = this.StartPoint.GetLocation();
            var s1 = new PdfPoint(p1, this.EndPoint);
            var s2 = new PdfPoint(startForcePoint, endForcePoint);

            var p = new PdfPoint(startForcePoint, p1);
            PdfPoint r = s2.PerpendicularCounterClockwise();
            double t = -r.DotProduct(p) / r.DotProduct(s1);

            return new PdfPoint(p1.GetX(), p1.GetY()).Translate(s1.Scale(t));
        }

        private void ActionReactionIcon(iText.Kernel.Pdf.Canvas.PdfCanvas pdfCanvas, DeviceRgb color,
            PdfPoint startLine, PdfPoint endLine, double iconAngle)
        {
            // The points are converted into raw canvas coordinates by the unit factor and canvas
            // offset. They are changed in place, which is why every caller passes DeepCopy
            // results.
            var offsetInPDF = canvasObject.CanvasBuilder.Offset;
            startLine.Scale(Conversion.PointToMillimeter).Subtract(offsetInPDF);
            endLine.Scale(Conversion.PointToMillimeter).Subtract(offsetInPDF);
            float iconSize = (float)ArrowSize() * 4;
            // The caller passes the negated direction angle; the glyph is drawn at π minus that
            // angle.
            iconAngle = Math.PI - iconAngle;
            var lineVector = new PdfPoint(startLine, endLine);
            // Shifts the glyph back by half its size, rotated with it, so the glyph centres on the
            // midpoint of the line rather than starting there.
            var iconTranslate = new PdfPoint(-iconSize / 2, -iconSize / 2).Rotate(iconAngle);
            var textBoxPoint = (startLine.DeepCopy().Translate(lineVector.Scale(.5))).Translate(iconTranslate);
            // Wraps the text in the named optional-content layer only when one is set; EndLayer
            // below is guarded by the same test so the calls stay paired.
            if (!string.IsNullOrEmpty(canvasObject.LayerName))
            {
                pdfCanvas.BeginLayer(canvasObject.GetLayerService().GetPdfOcgWithName(canvasObject.LayerName));
            }

            pdfCanvas
                .SaveState()
                .BeginText()
                .SetTextRenderingMode(iText.Kernel.Pdf.Canvas.PdfCanvasConstants.TextRenderingMode.FILL_CLIP)
                .SetFontAndSize(Fonts.FontAwesomeSolid, iconSize)
                .SetColor(color, true)
                .MoveText(textBoxPoint.GetX(), textBoxPoint.GetY());
            double cos = Math.Cos(iconAngle);
            double sin = Math.Sin(iconAngle);
            // The matrix [cos, sin, -sin, cos, x, y] rotates the glyph by iconAngle about the
            // anchor point.
            pdfCanvas
                .SetTextMatrix((float)cos, (float)sin, (float)(-sin), (float)cos,
                    (float)textBoxPoint.GetX(), (float)textBoxPoint.GetY())
                .ShowText("\uF362")
                .EndText()
                .RestoreState();

            if (!string.IsNullOrEmpty(canvasObject.LayerName))
            {
                pdfCanvas.EndLayer();
            }
        }

        /// <summary>
        /// Perpendicular of the start-to-end vector, with the same length as the line: +90° for
        /// compression and −90° for tension. A coincident start and end give the zero vector that
        /// callers test for.
        /// </summary>
        private PdfPoint GetVector(bool isTension)
        {
            if (isTension == false)
            {
                return new PdfPoint(StartPoint, EndPoint).Rotate(Math.PI / 2d);
            }

            return new PdfPoint(StartPoint, EndPoint).Rotate(-Math.PI / 2d);
        }

        /// <summary>
        /// Explicit IFluentInterface implementation returning the runtime type.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
