/*
 * Builds a leader: a three-point line from under the text to an arrow head location, optionally
 * ending in an arrow. The text is placed at a landing position, and an optional semi-transparent
 * white box can sit behind it. For grouped items, SetGroup may re-center the text on the arrow
 * head and hands the text box to a no-overlap optimizer. It also marks a vertical strip at the
 * arrow's X as unusable. Create later subtracts the offset held by that no-overlap builder from
 * the landing point. The bounding-box corners are derived from the line's points rather than from
 * the text alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.Common.Style;
using FluentPDF.Enum;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    internal sealed class MultiLeaderBuilder : CanvasTextObjectBuilder<IMultiLeaderBuilder>, IMultiLeaderBuilderFacade
    {
        /// <summary>
        /// The default size is 0.626 divided by the point-to-millimeter factor, the same conversion
        /// SetArrowSize applies to its input.
        /// </summary>
        private double arrowSize = 0.626f / Conversion.PointToMillimeter;
        private PointBuilder<IArrowMultiLeaderBuilder> arrowHeadLocation;
        private PointBuilder<IMultiLeaderBuilder> textLandingPosition;
        /// <summary>
        /// Set by AddArrowHead. When false, AddShape ends the leader with a plain line instead of
        /// an arrow.
        /// </summary>
        private bool isArrowHeadVisible;
        private NoOverlapBuilder<IMultiLeaderBuilder> noOverLapGroupBuilder;
        /// <summary>
        /// Set only by MinimumDistanceToArrowHead. It makes SetGroup move the landing point
        /// relative to the arrow head, and it stops LeftLowerCorner from resetting TextLocation.
        /// </summary>
        private bool centerTextToArrowHead;
        /// <summary>
        /// Zero by default, so no box is drawn unless AddOpacityBoxBehindText gives a value above
        /// 1e-6. Values above 1 are clamped to 1 in Create.
        /// </summary>
        private double boxOpacity;

        public INoOverlapGroupBuilder<IMultiLeaderBuilder> NoOverLapGroupBuilder => noOverLapGroupBuilder;

        public IMultiLeaderBuilder AddOpacityBoxBehindText(double opacity)
        {
            boxOpacity = opacity;
            return this;
        }

        /// <summary>
        /// When set, SetGroup blocks a strip of width instead of a single vertical line at the
        /// arrow head's X.
        /// </summary>
        private bool notVerticalLeaderShape;
        public IMultiLeaderBuilder LeaderCannotBeVertical()
        {
            notVerticalLeaderShape = true;
            return this;
        }

        /// <summary>
        /// TextLocation is set before the empty-text check. With empty text, nothing is drawn: no
        /// box, no leader and no text.
        /// </summary>
        public override void Create()
        {
            var textSize = GetTextBoundingBox().Size;

            var offset = noOverLapGroupBuilder.GetOffset();

            var textPoint = textLandingPosition.GetLocation();

            textPoint.Subtract(offset);

            TextLocation.InsertionPoint(textPoint.X, textPoint.Y);

            if (string.IsNullOrEmpty(GetText()))
            {
                return;
            }

            if (Math.Pow(10, -6) < boxOpacity)
            {
                // The base corners are used here, so the box covers the text bounds only, not the
                // leader shape this class reports.
                var lowerCorner = base.LeftLowerCorner();
                var upperCorner = base.RightTopCorner();

                CanvasObject.CanvasBuilder.AddShape().
                  MoveTo(lowerCorner.X, lowerCorner.Y).
                  LineTo(upperCorner.X, lowerCorner.Y).
                  LineTo(upperCorner.X, upperCorner.Y).
                  LineTo(lowerCorner.X, upperCorner.Y).
                  Close().Set().
                  Fill(Color.White).
                  Opacity(Math.Min(1, boxOpacity)).
                  AddToLayer(GetLayerName()).
                  Build();

                CanvasObject.CanvasBuilder.AddLastElementAndRemove();
            }

            // The leader shape is built before base.Create adds the text.
            AddShape(textSize.GetX());

            base.Create();
        }

        public override void CreateAction()
        {
            var textBounding = GetTextBoundingBox();

            // The text box is scaled by Conversion.PointToMillimeter and then shifted by the
            // canvas offset before it is passed to the action.
            var boundingBox2D = new BoundingBox2D(textBounding.LeftLowerCorner().Scale(Conversion.PointToMillimeter),
                textBounding.RightTopCorner().Scale(Conversion.PointToMillimeter)).
              OffsetSubtract(CanvasObject.CanvasBuilder.Offset);

            ActionObject.CreateAction(boundingBox2D, CanvasObject.GetLayerService(), GetLayerName(), 6);
        }

        /// <summary>
        /// An arrow size that is zero or negative invalidates the leader, just as missing points
        /// do.
        /// </summary>
        public override bool IsValid()
        {
            if (!arrowHeadLocation.IsSet)
            {
                return false;
            }

            if (!textLandingPosition.IsSet)
            {
                return false;
            }

            if (arrowSize <= 0)
            {
                return false;
            }

            return true;
        }

        public override void SetGroup()
        {
            if (string.IsNullOrWhiteSpace(CanvasObject.GroupName))
            {
                return;
            }

            var textSize = GetTextBoundingBox().Size;

            // For example, an arrow head at (100,50) and a 40×10 text box give a landing point of
            // (80,45), which is the arrow minus half the text size.
            if (centerTextToArrowHead)
            {
                var point = arrowHeadLocation.GetLocation().DeepCopy().Subtract(textSize.DeepCopy().Scale(0.5));
                textLandingPosition.InsertionPoint(point.X, point.Y);
            }

            var textPosition = textLandingPosition.GetLocation();

            if (string.IsNullOrEmpty(GetText()))
            {
                return;
            }

            // Center adds half the text width and Right adds the full width, so a width of 40 adds
            // 20 or 40. Any other alignment value throws.
            switch (SetTextAlignment)
            {
                case HorizontalAlignment.Center:
                    textPosition.Add(new PdfPoint(textSize.GetX() / 2, 0));
                    break;
                case HorizontalAlignment.Right:
                    textPosition.Add(new PdfPoint(textSize.GetX(), 0));
                    break;
                case HorizontalAlignment.Left:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            TextLocation.InsertionPoint(textLandingPosition.X, textLandingPosition.Y);

            var boundingBox2D = new BoundingBox2D(base.LeftLowerCorner(), base.RightTopCorner());

            var boxOptimizer = noOverLapGroupBuilder.BoxOptimizing(boundingBox2D);

            if (notVerticalLeaderShape)
            {
                // The half-width is a quarter of the smaller text dimension. For a 40×10 text box,
                // that is 2.5, so the blocked strip runs from x−2.5 to x+2.5 over ±1e7 in Y.
                var width = Math.Min(textSize.X, textSize.Y) / 4;
                boxOptimizer.InvalidateArea(new BoundingBox2D(new PdfPoint(arrowHeadLocation.X - width,-1e7), new PdfPoint(arrowHeadLocation.X + width, 1e7)));
            }
            else
            {
                // A zero-width vertical line at the arrow head's X, spanning ±1e7, is marked
                // invalid for the optimizer.
                boxOptimizer.InvalidateArea(new BoundingBox2D(new PdfPoint(arrowHeadLocation.X,-1e7), new PdfPoint(arrowHeadLocation.X, 1e7)));
            }

        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.MultiLeaderBuilder;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            SetBuilder(this, canvasObject);

            arrowHeadLocation = new PointBuilder<IArrowMultiLeaderBuilder>(this, CanvasObject);
            textLandingPosition = new PointBuilder<IMultiLeaderBuilder>(this, CanvasObject);
            noOverLapGroupBuilder = new NoOverlapBuilder<IMultiLeaderBuilder>(this, CanvasObject);
            return this;
        }

        public IArrowMultiLeaderBuilder ArrowHeadLocation(double x, double y)
        {
            arrowHeadLocation.InsertionPoint(x, y);
            return this;
        }

        public IRelativeToName<IArrowMultiLeaderBuilder> ArrowHeadLocation()
        {
            return arrowHeadLocation;
        }

        public IMultiLeaderBuilder TextLandingPosition(double x, double y)
        {
            textLandingPosition.InsertionPoint(x, y);
            return this;
        }

        public IRelativeToName<IMultiLeaderBuilder> TextLandingPosition()
        {
            return textLandingPosition;
        }

        /// <summary>
        /// This also turns on centering of the text on the arrow head in SetGroup. A zero or
        /// negative distance is raised to 1e-6.
        /// </summary>
        public IMultiLeaderBuilder MinimumDistanceToArrowHead(double minimumDistance)
        {
            centerTextToArrowHead = true;
            noOverLapGroupBuilder.SetMinimumDistance(Math.Max(Math.Pow(10, -6), minimumDistance));
            return this;
        }

        /// <summary>
        /// This is a step in the fluent chain that marks the arrow as visible. The arrow size is
        /// then set through SetArrowSize or SetDefaultArrowSize.
        /// </summary>
        public IArrowHeadSizeBuilder<ITextLandingPosition> AddArrowHead()
        {
            isArrowHeadVisible = true;
            return this;
        }

        public override PdfPoint LeftLowerCorner()
        {
            // Unless centering is on, TextLocation is refreshed from the landing point before the
            // shape box is measured.
            if (!centerTextToArrowHead)
            {
                var point = textLandingPosition.GetLocation();

                TextLocation.InsertionPoint(point.X, point.Y);
            }

            if (!IsValid())
            {
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            return ShapeBoundingBox().MinimumPoint;
        }

        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            var textSize = GetTextBoundingBox().Size;

            var boundingBoxShape = ShapeBoundingBox().MaximumPoint;
            // The shape points lie only on the text's bottom edge. When the arrow is below the
            // landing point, the shape box's top is that edge, so the text height is added to
            // cover the text.
            if (arrowHeadLocation.Y < textLandingPosition.Y)
            {
                boundingBoxShape.Add(0, textSize.Y);
            }

            return boundingBoxShape;
        }

        public ITextLandingPosition SetArrowSize(double inputArrowSize)
        {
            arrowSize = inputArrowSize / Conversion.PointToMillimeter;
            return this;
        }

        public ITextLandingPosition SetDefaultArrowSize()
        {
            arrowSize = PdfBuilder.Settings.Sizes.ConvertPointForce(1,1) / 20;
            return this;
        }

        public override void ScaleEverything(double scalingFactor)
        {
            TextStyleObject.Size *= (float)scalingFactor;
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        /// <summary>
        /// Scales every stored geometric value except the font size: the group offset, both points,
        /// the arrow size and the canvas origin offset.
        /// </summary>
        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            noOverLapGroupBuilder.Scale(scalingFactor);
            arrowHeadLocation.Scale(scalingFactor);
            textLandingPosition.Scale(scalingFactor);
            arrowSize *= (float)scalingFactor;
            CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
        }

        private void AddShape(double textWidth)
        {
            // After the reversal in GetShapePoints, the order is the far bottom corner, then the
            // near bottom corner, then the arrow head, which is the tip.
            var points = GetShapePoints().ToList();

            var tip = points.Last();

            var shapeCommand = CanvasObject.CanvasBuilder.AddShape().
                MoveTo(points.First().X, points.First().Y);
            shapeCommand.LineTo(points[1].X, points[1].Y);
            if (isArrowHeadVisible)
            {
                shapeCommand.ArrowTo(tip.X, tip.Y).SetArrowSize(arrowSize);
            }
            else
            {
                shapeCommand.LineTo(tip.X, tip.Y);
            }

            shapeCommand.
                Set().
                Stroke(TextStyleObject.Color.RGBToHEX()).
                AddToLayer(GetLayerName()).
                Build();

            if (noOverLapGroupBuilder.GetOffset().IsZero() && arrowHeadLocation.X >= textLandingPosition.X + 0.1f)
            {
                var textPosition = textLandingPosition.GetLocation();
                textPosition.Subtract(textWidth + 1, 0);
            }
        }

        /// <summary>
        /// Chooses which bottom corner of the text box is nearer to the arrow's X. For example,
        /// with text spanning X 100..140 and the arrow at X 90, |90−100| = 10 &lt; |140−90| = 50.
        /// In that case the line runs (140,y) → (100,y) → arrow. Exactly three points are returned.
        /// </summary>
        private IEnumerable<IPoint> GetShapePoints()
        {
            var textBoundingBox = GetTextBoundingBox();
            List<IPoint> list;
            if (Math.Abs(arrowHeadLocation.X - textBoundingBox.MinimumPoint.X) <
                Math.Abs(textBoundingBox.MaximumPoint.X - arrowHeadLocation.X))
            {
                list = new List<IPoint>(){
                    arrowHeadLocation,
                    textBoundingBox.MinimumPoint,
                    new PdfPoint(textBoundingBox.MaximumPoint.X,textBoundingBox.MinimumPoint.Y),
                  };
            }
            else
            {
                list = new List<IPoint>(){
                    arrowHeadLocation,
                    new PdfPoint(textBoundingBox.MaximumPoint.X,textBoundingBox.MinimumPoint.Y),
                    textBoundingBox.MinimumPoint,

                };
            }

            list.Reverse();

            return list;
        }

        private BoundingBox2D ShapeBoundingBox()
        {
            return new BoundingBox2D(GetShapePoints().ToList());
        }
    }
}
