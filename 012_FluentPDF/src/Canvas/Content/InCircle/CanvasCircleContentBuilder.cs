/*
 * Draws text inside a circle that is sized to fit the text. The radius comes from the text's
 * bounding box, and the center comes from the insertion point shifted by the chosen alignment
 * corner. Both the bounding-box corners and Create recompute the radius and center on each call,
 * so nothing derived is cached. Create builds two canvas items: a white circle with a black
 * stroke, and the text centered on the same point.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;

namespace FluentPDF.Canvas.Content.InCircle
{
    internal sealed class CanvasCircleContentBuilder : CanvasTextObjectBuilder<ICanvasCircleContentBuilder>,
      ICanvasCircleContentBuilder
    {
        /// <summary>
        /// Assigned only in Construct, so Construct must run before any insertion-point, validity
        /// or geometry call, or this field is still null.
        /// </summary>
        private PointBuilder<ICanvasCircleContentBuilder> insertionPoint;

        /// <summary>
        /// The alignment of the circle's square box that is placed on the insertion point; it can
        /// be changed through RectanglePosition.
        /// </summary>
        private LocationRectangle circleAlignmentLocation = LocationRectangle.Center;

        ICanvasCircleContentBuilder IInsertionPointBuilder<ICanvasCircleContentBuilder>.InsertionPoint(
          double x, double y )
        {
            return insertionPoint.InsertionPoint(x, y);
        }

        IRelativeToName<ICanvasCircleContentBuilder> IInsertionPointBuilder<ICanvasCircleContentBuilder>.
          InsertionPoint()
        {
            return insertionPoint;
        }

        public ICanvasCircleContentBuilder RectanglePosition( LocationRectangle rectangle )
        {
            circleAlignmentLocation = rectangle;
            return this;
        }

        public override PdfPoint LeftLowerCorner()
        {
            if (!IsValid())
            {
                // Without an insertion point, this returns +1e9 as the lower corner, while
                // RightTopCorner returns -1e9, which gives an inverted box.
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            // Division binds first, so the margin is only 0.05 / Conversion.PointToMillimeter
            // added to the radius, not the whole sum divided.
            var supplement = GetRadius() + 0.05f / Conversion.PointToMillimeter;
            var circleCenter = GetCircleCenter();
            return circleCenter.Subtract( supplement,supplement );
        }

        public override PdfPoint RightTopCorner()
        {

            if (!IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            var supplement = GetRadius() + 0.05f / Conversion.PointToMillimeter;
            var circleCenter = GetCircleCenter();
            return circleCenter.Add(supplement,supplement);
        }

        /// <summary>
        /// Only the font size is scaled here. The radius is rederived from the text box on every
        /// call, so it is never stored or scaled directly.
        /// </summary>
        public override void ScaleEverything( double scalingFactor )
        {
            ScaleEverythingExceptFontSize(scalingFactor);
            TextStyleObject.Size *= (float) scalingFactor;
        }

        public override void ScaleEverythingExceptFontSize( double scalingFactor )
        {
            insertionPoint.Scale(scalingFactor);
        }

        public override bool IsValid()
        {
            if (!insertionPoint.IsSet)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// TextLocation is set to the circle center before the shapes are built, so later text-box
        /// queries are taken at that point.
        /// </summary>
        public override void Create()
        {
            var circleCenter = GetCircleCenter();

            TextLocation.InsertionPoint(circleCenter.X, circleCenter.Y);

            CanvasObject.CanvasBuilder.AddShape().Circle().
              Center(circleCenter.X, circleCenter.Y).
              Radius(GetRadius()).
              Set().
              Fill(Color.White).
              Stroke(Color.Black).
              AddToLayer(GetLayerName()).
              Build();

            var text = CanvasObject.CanvasBuilder.AddText().
              InsertionPoint(circleCenter.X, circleCenter.Y).
              Append(GetText()).
              TextStyle.Size(TextStyleObject.Size);

            if (TextStyleObject.IsBold)
            {
                text.Bold();
            }

            if (TextStyleObject.IsItalic)
            {
                text.Italic();
            }

            if (TextStyleObject.IsUnderline)
            {
                text.UnderLine();
            }

            text.Return().AddToLayer(GetLayerName()).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).
              TextAlignment(HorizontalAlignment.Center).
              Build();
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.CircleContent;
        }

        public override ICanvasObject Construct( CanvasObject canvasObject )
        {
            SetBuilder(this, canvasObject);
            insertionPoint = new PointBuilder<ICanvasCircleContentBuilder>(this,canvasObject);
            return this;
        }

        /// <summary>
        /// Half the larger side of the text box, plus a tenth of the font size. For example, a
        /// 40×12 box at size 10 gives 20 + 1 = 21.
        /// </summary>
        private double GetRadius()
        {
            var textSize = GetTextBoundingBox().Size;
            var extraSpaceAroundText = TextStyleObject.Size / 10f;
            return Math.Max(textSize.X, textSize.Y) / 2 + extraSpaceAroundText;
        }

        /// <summary>
        /// Builds the circle's square box around the origin, spanning -r to +r. It then subtracts
        /// the point that GetLocationAt gives for the alignment from the insertion point. Subtract
        /// acts on DeepCopy's result rather than on the point held by insertionPoint.
        /// </summary>
        private PdfPoint GetCircleCenter()
        {
            var radius = GetRadius();
            var box = new BoundingBox2D(new PdfPoint( -radius, -radius), new PdfPoint(radius, radius));
            return insertionPoint.GetLocation().DeepCopy().Subtract(box.GetLocationAt(circleAlignmentLocation));
        }
    }
}
