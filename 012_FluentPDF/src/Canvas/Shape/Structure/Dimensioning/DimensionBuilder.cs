/*
 * Builds a linear dimension: a line between two points, two short ticks at each end and a label
 * beside the line. Construct must run first, because it creates the point builders and the
 * no-overlap helper that the other members use. SetGroup fixes the label's position and direction
 * and asks the helper for a sideways shift for the whole group. Create subtracts that shift from
 * the points and the text, draws the text through the base class and then draws the line as a
 * separate shape on the same layer. The scaling methods resize the points, ticks, width and
 * spacing together.
 */
using System;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Shape.Structure.Dimensioning
{
    internal sealed class DimensionBuilder : CanvasTextObjectBuilder<IDimensionBuilder>, IDimensionBuilder
    {
        private PointBuilder<IEndPointBuilder<IDimensionBuilder>> start;
        private PointBuilder<IDimensionBuilder> end;
        private bool textAboveDimensionLine;
        /// <summary>
        /// Half the length of each end tick, in the same drawing units as the points. It is scaled
        /// along with them.
        /// </summary>
        private double dimensionLineEndingSize = 0.18;
        /// <summary>
        /// Stroke width of the line and ticks in millimeters, passed to LineWidthMillimeter.
        /// </summary>
        private float lineWidth = 0.01f;
        /// <summary>
        /// Spacing between the line and the label. GetOffset, GetTextTop and GetTextBottom divide
        /// it by the font size.
        /// </summary>
        private double textOffset = 0.08f;

        private NoOverlapBuilder<IDimensionBuilder> noOverLapGroupBuilder;

        public INoOverlapGroupBuilder<IDimensionBuilder> NoOverLapGroupBuilder => noOverLapGroupBuilder;
        /// <summary>
        /// Created in Create. DimensionLineEnding adds the ticks to it.
        /// </summary>
        private IPathBuilder shape;

        public override bool IsValid()
        {
            if (!start.IsSet)
            {
                return false;
            }

            if (!end.IsSet)
            {
                return false;
            }

            return true;
        }
        public override CanvasType GetCanvasType()
        {
            return CanvasType.Dimension;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            start = new PointBuilder<IEndPointBuilder<IDimensionBuilder>>(this, canvasObject);
            end = new PointBuilder<IDimensionBuilder>(this, canvasObject);

            SetBuilder<DimensionBuilder>(this, canvasObject);
            TextAlignment(HorizontalAlignment.Center);
            noOverLapGroupBuilder = new NoOverlapBuilder<IDimensionBuilder>(this, canvasObject);
            return this;
        }


        public IEndPointBuilder<IDimensionBuilder> StartPoint(double x, double y)
        {
            return start.InsertionPoint(x, y);
        }

        public IRelativeToName<IEndPointBuilder<IDimensionBuilder>> StartPoint()
        {
            return start;
        }

        public IDimensionBuilder EndPoint(double x, double y)
        {
            return end.InsertionPoint(x, y);
        }

        public IRelativeToName<IDimensionBuilder> EndPoint()
        {
            return end;
        }

        public IDimensionBuilder Above()
        {
            textAboveDimensionLine = true;
            return this;
        }

        public override PdfPoint LeftLowerCorner()
        {
            if (!IsValid())
            {
                // A dimension that is not set reports an inverted box, with the lower-left point
                // far above and right of any real one. Taking minimums and maximums across objects
                // therefore ignores it.
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            // The box covers both end points and the label reference points beside each end, so a
            // label set off to the side of the line still falls inside it.
            return start.GetLocation().DeepCopy().MinimumSize(GetTextPosition(start))
                .MinimumSize(GetTextPosition(end)).MinimumSize(end);
        }

        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            return start.GetLocation().DeepCopy().MaximumSize(GetTextPosition(start))
                .MaximumSize(GetTextPosition(end)).MaximumSize(end);
        }



        public override void SetGroup()
        {
            var startVector = start.GetLocation();
            var endVector = end.GetLocation();

            // The label is centred on the segment that GetTextTop places beside the line's
            // midpoint, and it runs in the line's direction.
            var textCenter = GetTextTop().GetCenter();
            TextLocation.InsertionPoint(textCenter.X, textCenter.Y);
            TextDirection = new PdfLineSegment(startVector, endVector).GetDirection();
            var leftLowerCorner = base.LeftLowerCorner();
            var rightTopCorner = base.RightTopCorner();
            // The helper gets the text box and the clockwise normal of the line, which is the
            // direction in which it may shift the group. Create reads the result back through
            // GetOffset.
            noOverLapGroupBuilder.BoxOptimizing(new BoundingBox2D(leftLowerCorner, rightTopCorner), GetVector().GetPerpendicularClockwise());

        }

        public override void Create()
        {
            // The same shift moves both the line and the label, so they stay lined up after the
            // group is moved.
            var offset = noOverLapGroupBuilder.GetOffset();
            var startPoint = start.GetLocation().Subtract(offset);
            var endPoint = end.GetLocation().Subtract(offset);
            // This local holds the shifted text position and hides the textOffset field for the
            // rest of Create.
            var textOffset = TextLocation.GetLocation().DeepCopy().Subtract(offset);

            TextLocation.InsertionPoint(textOffset.X, textOffset.Y);
            base.Create();

            // The line is a shape of its own, made after the text and built onto the label's
            // layer.
            shape = PdfBuilder.ContinueCanvas().AddShape();

            shape.MoveTo(startPoint.X, startPoint.Y).LineTo(endPoint.X, endPoint.Y);

            var vector = GetVector();
            // Each end gets one tick at right angles to the line and one at 45 degrees, both
            // centred on the end point.
            DimensionLineEnding(startPoint, vector, Math.PI / 2);
            DimensionLineEnding(startPoint, vector, Math.PI / 4);

            DimensionLineEnding(endPoint, vector, Math.PI / 2);
            DimensionLineEnding(endPoint, vector, Math.PI / 4);


            shape.Set().LineWidthMillimeter(lineWidth).Stroke(Color.Black)
                .AddToLayer(GetLayerName()).Build();
        }
        public override void CreateAction()
        {
            // The text box is converted with PointToMillimeter and moved by the canvas offset
            // before the action area, with the value 6.0, is created on this object's layer.
            var boundingBox = GetTextBoundingBox();
            boundingBox.Scale(Conversion.PointToMillimeter);
            boundingBox.OffsetSubtract(CanvasObject.CanvasBuilder.Offset);
            ActionObject.CreateAction(boundingBox, CanvasObject.GetLayerService(),
                GetLayerName(), 6.0);
        }

        public override void ScaleEverything(double scalingFactor)
        {
            // Only ScaleEverything changes the font size. Everything else is scaled in the shared
            // method.
            TextStyleObject.Size = TextStyleObject.Size * (float)scalingFactor;

            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            start.Scale(scalingFactor);
            end.Scale(scalingFactor);
            CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            dimensionLineEndingSize *= scalingFactor;
            lineWidth = lineWidth * (float)scalingFactor;
            textOffset *= (float)scalingFactor;
        }

        private PdfPoint GetTextPosition(IPoint startPoint)
        {
            var vector = GetVector();
            // With no text there is nothing beside the line, so the point itself is used for the
            // box.
            if (string.IsNullOrEmpty(GetStringBuilder().ToString()))
            {
                return startPoint.CastToPdfPoint();
            }

            // Below the line, the point moves against the left-hand normal of start→end by
            // GetOffset. Above the line, it moves along that normal by 24 over the font size, for
            // example 2 at size 12.
            if (!textAboveDimensionLine)
            {
                return startPoint.CastToPdfPoint().DeepCopy().Add(vector.DeepCopy()
                    .Rotate(Math.PI / 2).ScaleToSize(-GetOffset()));
            }

            return startPoint.CastToPdfPoint().DeepCopy().Translate(vector.DeepCopy()
                .Rotate(Math.PI / 2)
                .ScaleToSize(24f / TextStyleObject.Size));
        }
        private PdfLineSegment GetTextTop()
        {
            // Builds a segment as long as the text is wide, centred on the line's midpoint and
            // running along it. It is then shifted sideways by -GetOffset below the line, or by 3
            // × textOffset / size above it.
            var lineSegment = new PdfLineSegment(start, end);
            var startPoint = lineSegment.GetCenter();
            var direction = lineSegment.GetDirection();
            var textSize = GetTextSize(TextStyleObject.Size);
            var segmentStart = startPoint.DeepCopy().Add(direction.DeepCopy().Scale(-0.5 * textSize.GetX()));
            var segmentEnd = startPoint.DeepCopy().Add(direction.DeepCopy().Scale(0.5 * textSize.GetX()));
            var lineSegmentAtCenter = new PdfLineSegment(segmentStart, segmentEnd);
            if (!textAboveDimensionLine)
            {
                return lineSegmentAtCenter.Offset(-GetOffset());
            }

            return lineSegmentAtCenter.Offset(textOffset * 3 / TextStyleObject.Size);
        }
        private PdfLineSegment GetTextBottom()
        {
            // Same construction as GetTextTop, but shifted by textOffset / size below the line or
            // by GetOffset above it.
            var lineSegment = new PdfLineSegment(start, end);
            var startPoint = lineSegment.GetCenter();
            var direction = lineSegment.GetDirection();
            var textSize = GetTextSize(TextStyleObject.Size);
            var segmentStart = startPoint.DeepCopy().Add(direction.DeepCopy().Scale(-0.5 * textSize.GetX()));
            var segmentEnd = startPoint.DeepCopy().Add(direction.DeepCopy().Scale(0.5 * textSize.GetX()));
            var lineSegmentAtCenter = new PdfLineSegment(segmentStart, segmentEnd);
            if (!textAboveDimensionLine)
            {
                return lineSegmentAtCenter.Offset(textOffset / TextStyleObject.Size);
            }

            return lineSegmentAtCenter.Offset(GetOffset());
        }

        private PdfPoint GetVector()
        {
            return new PdfPoint(start, end);
        }
        
        private void DimensionLineEnding(PdfPoint location,
            PdfPoint vector, double rotation)
        {
            // The tick is the line's vector turned by the rotation and resized to
            // dimensionLineEndingSize. It is laid out in both directions from the end point, so it
            // spans twice that length.
            var dimensionLineEnding = vector.DeepCopy().Rotate(rotation)
                .ScaleToSize(dimensionLineEndingSize);
            var first = location.DeepCopy().Add(dimensionLineEnding);
            var second = location.DeepCopy().Subtract(dimensionLineEnding);

            shape.MoveTo(first.X, first.Y).LineTo(second.X, second.Y);
        }

        private double GetOffset()

        {
            // Splitting on both the platform newline and a bare line feed counts the lines
            // whatever the line endings.
            var separatingStringArray = new[] { Environment.NewLine, "\n" };
            var numberOfLines = GetText().Split(separatingStringArray, StringSplitOptions.None);
            // Example: two lines at size 10 with textOffset 0.08 give 0.008 + 1.5 × 2 × 10 =
            // 30.008 before the division by PointToMillimeter. Each extra line moves the label
            // further from the line.
            return ((textOffset / TextStyleObject.Size + 1.5f * numberOfLines.Length * TextStyleObject.Size) / Conversion.PointToMillimeter);
        }

    }
}
