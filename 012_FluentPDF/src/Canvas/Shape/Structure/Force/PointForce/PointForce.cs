/*
 * Computes, measures and draws a single point-force arrow. ScaleForces turns Value, taken against
 * a caller-supplied maximum, into an arrow length and rebuilds the tail and head points from the
 * insertion point. The corner methods, SetGroup and Create each call it first, so the points
 * reflect the current Value, Rotation and flags. Create strokes one or two arrows through the
 * canvas builder, and SetGroup passes an end point and an outward direction to an optional
 * multi-leader.
 */
using System;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.File;
using iText.Kernel.Colors;

namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
    internal sealed class PointForce : IForceBoundingBox, IScale
    {
        /// <summary>
        /// This is the angle the arrow points along. ScaleForces makes head minus tail equal to a
        /// length vector rotated by this value, so the default π points in negative x.
        /// </summary>
        internal double Rotation = Math.PI;
        internal bool InsertionPointAtLineEnd;
        internal double Value;
        internal DeviceRgb Color = Conversion.Color(FluentPDF.Enum.Color.Blue);
        internal bool ActionIsEqualToReaction;
        internal bool IsCompression;
        private PdfPoint arrowHeadPoint = new(0, 0);
        private PdfPoint linePoint = new(0, 0);
        private readonly IPdfBuilder pdfBuilder;
        private double length;
        private readonly CanvasObject canvasObject;
        private readonly PointBuilder<IPointForceBuilder> insertionPoint;

        public PointForce(CanvasObject canvasObject, PointBuilder<IPointForceBuilder> insertionPoint)
        {
            this.canvasObject = canvasObject;
            pdfBuilder = canvasObject.PdfBuilder;
            this.insertionPoint = insertionPoint;
        }

        public PdfPoint LeftLowerCorner(double maxValue)
        {
            ScaleForces(maxValue);

            // The arrow size comes from the point-force setting for a unit value at a unit
            // maximum, so it is the same for every force. For example, a converted size of 120
            // gives an arrow size of 6, an offset of 3 and a line width of 1.
            float arrowSize = (float)pdfBuilder.Settings.Sizes.ConvertPointForce(1, 1) / 20;
            float offset = arrowSize / 2;
            float lineWidth = arrowSize / 6;

            PdfLineSegment arrow = new(arrowHeadPoint, linePoint);
            // This moves the head point along the segment by half the line width times
            // PointToMillimeter. The change is made in place, and the ScaleForces call at the top
            // rebuilds the point for the next use.
            PdfLineSegment realArrow = new(arrowHeadPoint.Add(arrow.GetDirection().Scale(lineWidth * Conversion.PointToMillimeter / 2)), linePoint);
            PdfLineSegment lowerArrow = realArrow.DeepCopy().Offset(-offset);
            PdfLineSegment upperArrow = realArrow.DeepCopy().Offset(offset);

            // Copies shifted sideways by plus and minus half the arrow size bound the arrow's
            // width. The smaller coordinates of their corners form the box corner.
            return lowerArrow.LeftLowerCorner().MinimumSize(upperArrow.LeftLowerCorner());
        }

        public PdfPoint RightTopCorner(double maxValue)
        {
            ScaleForces(maxValue);

            float arrowSize = (float)pdfBuilder.Settings.Sizes.ConvertPointForce(1, 1) / 20;
            float offset = arrowSize / 2;
            float lineWidth = arrowSize / 6;

            PdfLineSegment arrow = new(arrowHeadPoint, linePoint);
            PdfLineSegment realArrow = new(arrowHeadPoint.Add(arrow.GetDirection().Scale(lineWidth * Conversion.PointToMillimeter / 2)), linePoint);
            PdfLineSegment lowerArrow = realArrow.DeepCopy().Offset(-offset);
            PdfLineSegment upperArrow = realArrow.DeepCopy().Offset(offset);

            return lowerArrow.RightTopCorner().MaximumSize(upperArrow.RightTopCorner());
        }

        public void Scale(double scalingFactor)
        {
            // The insertion point is scaled as well, so the next ScaleForces derives the points
            // from the scaled location.
            insertionPoint.Scale(scalingFactor);
            arrowHeadPoint?.Scale(scalingFactor);
            linePoint?.Scale(scalingFactor);
        }

        internal double AbsoluteForce()
        {
            return Math.Abs(Value);
        }

        public void SetGroup(double maxValue, PointForceMultiLeaderBuilder forceMultiLeader)
        {
            if (forceMultiLeader == null)
            {
                return;
            }

            ScaleForces(maxValue);

            // The vector runs from tail to head. When the leader attaches at the tail the vector
            // is reversed, so in both cases it points away from the arrow past the attachment end.
            PdfPoint unitVector = new PdfPoint(linePoint, arrowHeadPoint).ConvertToUnitVector();
            PdfPoint insertionPoint = forceMultiLeader.GetIsInsertionPointAtLineEnd() ? linePoint : arrowHeadPoint;
            if (forceMultiLeader.GetIsInsertionPointAtLineEnd())
            {
                unitVector.Scale(-1);
            }

            forceMultiLeader.AddToCanvas(insertionPoint, unitVector);
        }

        internal void Create(double maxValue)
        {
            ScaleForces(maxValue);
            float arrowSize = (float)pdfBuilder.Settings.Sizes.ConvertPointForce(1, 1) / 20;
            float lineWidth = arrowSize / 6;

            IPathBuilder pathBuilder = canvasObject.CanvasBuilder.AddShape();
            if (ActionIsEqualToReaction)
            {
                // Compression draws two arrows meeting in the middle; tension draws one line with
                // a head at each end pointing outward. A path's first arrow starts at its own point
                // and takes its direction from the path's last point.
                if (IsCompression)
                {
                    PdfPoint center = new PdfLineSegment(linePoint, arrowHeadPoint).GetCenter();
                    pathBuilder.MoveTo(linePoint.GetX(), linePoint.GetY()).ArrowTo(center.GetX(), center.GetY()).SetArrowSize(arrowSize)
                        .MoveTo(arrowHeadPoint.GetX(), arrowHeadPoint.GetY()).ArrowTo(center.GetX(), center.GetY()).SetArrowSize(arrowSize);
                }
                else
                {
                    pathBuilder.ArrowTo(linePoint.GetX(), linePoint.GetY()).SetArrowSize(arrowSize)
                        .ArrowTo(arrowHeadPoint.GetX(), arrowHeadPoint.GetY()).SetArrowSize(arrowSize);
                }
            }
            else
            {
                pathBuilder.MoveTo(linePoint.GetX(), linePoint.GetY()).ArrowTo(arrowHeadPoint.GetX(), arrowHeadPoint.GetY()).SetArrowSize(arrowSize);
            }

            pathBuilder.AddToLayer(canvasObject.LayerName).Set().Stroke(Conversion.RGBToHEX(Color))
                    .LineWidthMillimeter(lineWidth).Build();
        }

        internal void ScaleForces(double maxValue)
        {
            // The length comes from Value against maxValue through the point-force size setting,
            // divided by PointToMillimeter. An action-equals-reaction pair is drawn 1.5 times
            // longer.
            length = pdfBuilder.Settings.Sizes.ConvertPointForce(Value, maxValue) / Conversion.PointToMillimeter;

            if (ActionIsEqualToReaction)
            {
                length *= 1.5;
            }

            // Rotating by Rotation plus π makes this vector point from the head toward the tail.
            PdfPoint direction = new PdfPoint(length, 0).Rotate(Rotation + Math.PI);

            if (InsertionPointAtLineEnd)
            {
                linePoint = insertionPoint.GetLocation().DeepCopy();
                // Scale flips direction in place, so the half-shift below uses the flipped vector.
                arrowHeadPoint = insertionPoint.GetLocation().DeepCopy().Translate(direction.Scale(-1));
            }
            else
            {
                linePoint = insertionPoint.GetLocation().DeepCopy().Translate(direction);
                arrowHeadPoint = insertionPoint.GetLocation().DeepCopy();
            }

            if (ActionIsEqualToReaction)
            {
                // This shift centres the pair on the insertion point P in both branches. With the
                // head at P the points become P+d/2 and P−d/2. With the tail at P the vector was
                // already flipped to −d, so scaling by −0.5 gives +d/2 and the same result.
                PdfPoint halfDirection = direction.Scale(-0.5);
                linePoint.Add(halfDirection);
                arrowHeadPoint.Add(halfDirection);
            }
        }
    }
}
