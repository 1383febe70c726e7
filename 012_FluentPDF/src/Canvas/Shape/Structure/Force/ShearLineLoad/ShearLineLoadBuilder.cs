/*
 * Builds a shear line load: a row of arrows along the line from a start point to an end point.
 * When action equals reaction it draws two rows instead, offset to either side of the line and
 * pointing in opposite directions. Construct must run before the fluent StartPoint and EndPoint
 * calls, because it creates the point builders they delegate to. The bounding-box corners, Create
 * and SetGroup all derive their geometry from these two points and the current size settings. An
 * optional multi-leader is placed at the line's centre during SetGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.LineMoment;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Style;
using iText.Kernel.Colors;
using System.Drawing;
using Color = FluentPDF.Enum.Color;

namespace FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad
{
    internal sealed class ShearLineLoadBuilder : CanvasObjectBuilder<IShearLineLoadBuilder>, IShearLineLoadBuilder
    {
        private PointBuilder<IEndPointBuilder<IShearLineLoadBuilder>> startPoint;
        private PointBuilder<IShearLineLoadBuilder> endPoint;
        private DeviceRgb color = Conversion.Color(FluentPDF.Enum.Color.Green);
        private bool loadBothSides;
        private ForceMultiLeaderBuilder<IShearLineLoadBuilder> multiLeader;

        public IEndPointBuilder<IShearLineLoadBuilder> StartPoint(double x, double y)
        {
            return startPoint.InsertionPoint(x, y);
        }

        public IRelativeToName<IEndPointBuilder<IShearLineLoadBuilder>> StartPoint()
        {
            return startPoint;
        }

        public IShearLineLoadBuilder EndPoint(double x, double y)
        {
            return endPoint.InsertionPoint(x, y);
        }

        public IRelativeToName<IShearLineLoadBuilder> EndPoint()
        {
            return endPoint;
        }

        public IShearLineLoadBuilder ActionEqualReaction(bool actionIsEqualToReaction)
        {
            // This switches Create, the bounding box and CreateAction to the two-row layout.
            loadBothSides = actionIsEqualToReaction;
            return this;
        }

        /// <summary>
        /// Set the color to set the shear line load.
        /// </summary>
        /// <param name="inputColor">The color that shall be used for the shear line load.</param>
        /// <returns>Reference to itself.</returns>
        public IShearLineLoadBuilder Color(Color inputColor)
        {
            color = Conversion.Color(inputColor);
            return this;
        }

        /// <summary>
        /// Set the color to set the shear line load.
        /// </summary>
        /// <param name="hexColor">The RGB color in hexadecimal format with leading #. For example #FF8A22 .</param>
        /// <returns>Reference to itself.</returns>
        public IShearLineLoadBuilder Color(string hexColor)
        {
            color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        public override PdfPoint LeftLowerCorner()
        {
            if (!IsValid())
            {
                // An incomplete load reports (10^9, 10^9), so a minimum taken with it keeps the
                // other value. RightTopCorner mirrors this with negative values.
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            if (!loadBothSides)
            {
                // The copy keeps MinimumSize from moving the stored start point.
                return startPoint.GetLocation().DeepCopy().MinimumSize(endPoint);
            }

            // With two rows the box spans all four offset end points. Those points are fresh
            // copies, so folding them into the first one changes no stored state.
            List<PdfPoint> parallelPoints = GetParallelPoints(GetParallelOffset());
            parallelPoints.AddRange(GetParallelPoints(-GetParallelOffset()));

            PdfPoint result = parallelPoints.First();
            foreach (PdfPoint point in parallelPoints.Skip(1))
            {
                result.MinimumSize(point);
            }

            return result;
        }

        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            if (!loadBothSides)
            {
                return startPoint.GetLocation().DeepCopy().MaximumSize(endPoint);
            }

            List<PdfPoint> parallelPoints = GetParallelPoints(GetParallelOffset());
            parallelPoints.AddRange(GetParallelPoints(-GetParallelOffset()));

            PdfPoint result = parallelPoints.First();
            foreach (PdfPoint point in parallelPoints.Skip(1))
            {
                result.MaximumSize(point);
            }

            return result;
        }

        public IForceMultiLeaderBuilder<IShearLineLoadBuilder> AddMultiLeader()
        {
            // A new GUID as the group name puts this leader in a group of its own. Calling either
            // overload again replaces the earlier leader.
            multiLeader = new ForceMultiLeaderBuilder<IShearLineLoadBuilder>(CanvasObject, this, Guid.NewGuid().ToString());
            return multiLeader;
        }

        public IForceMultiLeaderBuilder<IShearLineLoadBuilder> AddMultiLeader(string groupName)
        {
            multiLeader = new ForceMultiLeaderBuilder<IShearLineLoadBuilder>(CanvasObject, this, groupName);
            return multiLeader;
        }

        public override bool IsValid()
        {
            if (!startPoint.IsSet)
            {
                return false;
            }

            if (!endPoint.IsSet)
            {
                return false;
            }

            if (color.Equals(new DeviceRgb(System.Drawing.Color.Transparent)))
            {
                return false;
            }

            return true;
        }

        public override void Create()
        {
            if (!loadBothSides)
            {
                OneSide(startPoint, endPoint);
                return;
            }

            List<PdfPoint> parallelPoints = GetParallelPoints(GetParallelOffset());
            // The positive-offset row runs first to last and the negative-offset row runs last to
            // first, so the two rows of arrows point in opposite directions along the line.
            OneSide(parallelPoints.First(), parallelPoints.Last());

            parallelPoints = GetParallelPoints(-GetParallelOffset());
            OneSide(parallelPoints.Last(), parallelPoints.First());
        }

        public override void SetGroup()
        {
            if (multiLeader == null)
            {
                return;
            }

            PdfPoint center = new PdfLineSegment(startPoint, endPoint).GetCenter();
            PdfPoint uniVector = new PdfPoint(startPoint, endPoint).ConvertToUnitVector();

            // Only a unit vector within 10^-6 of (1,0) or (0,1) matches, that is, a line running
            // in positive x or positive y. In that case the load's box is added as an invalid area
            // for the leader.
            if (Math.Abs(uniVector.X - 1) < Math.Pow(10, -6) || Math.Abs(uniVector.Y - 1) < Math.Pow(10, -6))
            {
                multiLeader.InvalidAreas.Add(new BoundingBox2D(LeftLowerCorner(), RightTopCorner()));
            }

            multiLeader.AddToCanvas(center, null);
        }

        public override void CreateAction()
        {
            CreateAction(loadBothSides ? 9 : 6);
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.ShearLineLoadBuilder;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            startPoint = new PointBuilder<IEndPointBuilder<IShearLineLoadBuilder>>(this, canvasObject);
            endPoint = new PointBuilder<IShearLineLoadBuilder>(this, canvasObject);
            SetBuilder(this, canvasObject);

            return this;
        }

        public override void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        /// <summary>
        /// Only the two points are scaled. Arrow sizes, offsets and line widths are read from the
        /// settings at draw time, so they stay the same.
        /// </summary>
        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            startPoint.Scale(scalingFactor);
            endPoint.Scale(scalingFactor);
        }

        private void OneSide(IPoint start, IPoint end)
        {
            ICanvasBuilderFacade canvasBuilderFacade = CanvasObject.PdfBuilder.ContinueCanvas();
            ArrowsAlongLine arrowsAlongLine = new ArrowsAlongLine(CanvasObject.PdfBuilder, start, end);
            PdfPoint nextArrowHeadPoint = start.CastToPdfPoint().DeepCopy();
            // Each arrow runs from nextArrowHeadPoint to nextStart, which is one ArrowLength along
            // the direction minus the arrow head size. Both points then advance by the same offset
            // for each arrow.
            PdfPoint nextStart = nextArrowHeadPoint.DeepCopy().Add(arrowsAlongLine.Direction.DeepCopy().Scale(arrowsAlongLine.ArrowLength)).Subtract(arrowsAlongLine.GetArrowHeadSize());

            IPathBuilder pathBuilder = canvasBuilderFacade.AddShape();

            PdfPoint offsetToNextArrow = arrowsAlongLine.GetOffsetToNextArrow();
            for (int i = 0; i < arrowsAlongLine.NumberOfArrows; i++)
            {
                // Because both points move by the same offset, this test can fail only on the
                // first pass. It fails when subtracting the head size leaves a vector that no
                // longer points along the line, and then a single arrow from start to end is drawn
                // instead.
                if (!new PdfPoint(nextArrowHeadPoint, nextStart).ConvertToUnitVector().Equals(arrowsAlongLine.Direction))
                {
                    pathBuilder.MoveTo(start.X, start.Y).ArrowTo(end.X, end.Y)
                        .SetArrowSize(arrowsAlongLine.ArrowSize);
                    break;
                }

                pathBuilder.MoveTo(nextArrowHeadPoint.GetX(), nextArrowHeadPoint.GetY())
                    .ArrowTo(nextStart.GetX(), nextStart.GetY())
                    .Offset(arrowsAlongLine.GetArrowHeadSize().X, arrowsAlongLine.GetArrowHeadSize().Y)
                    .ArrowLineWidth(0).SetArrowSize(arrowsAlongLine.ArrowSize);

                nextArrowHeadPoint.Add(offsetToNextArrow);
                nextStart.Add(offsetToNextArrow);
            }

            // All arrows of one row share one path, which is stroked once with the load color and
            // the line width taken from the settings.
            pathBuilder.Set()
                .AddToLayer(CanvasObject.LayerName).Stroke(Conversion.RGBToHEX(color))
                .LineWidthMillimeter(arrowsAlongLine.LineWidth)
                .Build();
        }

        private List<PdfPoint> GetParallelPoints(double offset)
        {
            PdfPoint unitVector = new PdfPoint(startPoint, endPoint).ConvertToUnitVector();
            // The rotation choice depends on the direction's sign. For (0,0)→(10,0) the vector
            // (1,0) is not positive, so the clockwise perpendicular is used. Drawn the other way,
            // (−1,0) is positive and the counter-clockwise one is used, so reversing the line also
            // switches the rotation.
            unitVector = IsDirectionPositive(unitVector) ? unitVector.PerpendicularCounterClockwise() : unitVector.PerpendicularClockwise();

            unitVector.Scale(offset);

            return new List<PdfPoint>
            {
                startPoint.GetLocation().DeepCopy().Add(unitVector),
                endPoint.GetLocation().DeepCopy().Add(unitVector)
            };
        }

        private static bool IsDirectionPositive(PdfPoint vector)
        {
            // A negative X counts as positive. A near-zero X (under 10^-5) counts only when Y is
            // positive. So (−1,0) and (0,1) give true, while (1,0) and (0,−1) give false.
            if (vector.GetX() < 0)
            {
                return true;
            }

            if (Math.Abs(vector.GetX()) < Math.Pow(10, -5) && 0 < vector.GetY())
            {
                return true;
            }

            return false;
        }

        private double GetParallelOffset()
        {
            // The row offset is one 35th of the line-force size for a unit value at a unit
            // maximum. For example, 70 gives an offset of 2.
            return CanvasObject.PdfBuilder.Settings.Sizes.ConvertLineForce(1, 1) / 35;
        }
    }
}
