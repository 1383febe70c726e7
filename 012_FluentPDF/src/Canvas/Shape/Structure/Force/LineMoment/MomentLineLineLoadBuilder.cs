/*
 * Builds a distributed moment along a member as rows of arrows, where the signs of the start and
 * end values, not their size, set the arrow direction. The interface types fix the call order:
 * start point, end point, start value, end value. Color, mirroring and a multi-leader are optional
 * after that. Create picks the direction. Same-signed values draw one run. Opposite signs split
 * the member at their zero crossing, unless that crossing lies within two arrow sizes of an end.
 * Draw then makes either one run or, with ActionEqualReaction, two runs offset to each side that
 * point in opposite directions.
 */
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.LineLoad;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using iText.Kernel.Colors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineMoment
{
    /// <summary>
    /// The value stages are implemented by this class itself, so StartValue and EndValue return
    /// this builder under narrower interfaces.
    /// </summary>
    internal sealed class MomentLineLineLoadBuilder : CanvasObjectBuilder<IMomentLineLoadBuilder>,
                                                      IMomentLineLoadBuilder, IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>,
                                                      IEndValueBuilder<IMomentLineLoadBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<IMomentLineLoadBuilder>>
    {
        /// <summary>
        /// Blue until Color is called; every arrow run is stroked with it.
        /// </summary>
        private DeviceRgb color = Conversion.Color(FluentPDF.Enum.Color.Blue);

        /// <summary>
        /// The generic arguments fix what each stage returns, so an end point can only follow a
        /// start point, and a start value can only follow the end point.
        /// </summary>
        private PointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>> startPoint;
        private PointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>> endPoint;

        /// <summary>
        /// Besides their signs, these values only decide where the zero crossing falls; no arrow
        /// length depends on them.
        /// </summary>
        private double startValue;
        private double endValue;

        /// <summary>
        /// Set by ActionEqualReaction; it turns every run into two offset, opposing runs and widens
        /// the bounding box to match.
        /// </summary>
        private bool loadBothSides;

        private ForceMultiLeaderBuilder<IMomentLineLoadBuilder> multiLeader;

        public IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>> StartPoint(double x, double y)
        {
            return startPoint.InsertionPoint(x, y);
        }

        public IRelativeToName<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>> StartPoint()
        {
            return startPoint;
        }

        public IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>> EndPoint(double x, double y)
        {
            return endPoint.InsertionPoint(x, y);
        }

        public IRelativeToName<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>> EndPoint()
        {
            return endPoint;
        }

        public IEndValueBuilder<IMomentLineLoadBuilder> StartValue(double value)
        {
            startValue = value;
            return this;
        }

        public IMomentLineLoadBuilder EndValue(double value)
        {
            endValue = value;
            return this;
        }

        public IMomentLineLoadBuilder Color(FluentPDF.Enum.Color inputColor)
        {
            color = Conversion.Color(inputColor);
            return this;
        }

        public IMomentLineLoadBuilder Color(string hexColor)
        {
            color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        /// <summary>
        /// With both sides loaded, the box covers the four ends of the two offset runs; MinimumSize
        /// updates the first point in place, which is a fresh copy. With one side it spans only the
        /// two end points, copied first so the start point is left unchanged.
        /// </summary>
        public override PdfPoint LeftLowerCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            if (loadBothSides)
            {
                List<PdfPoint> points = GetParallelPoints(GetParallelOffset(), startPoint, endPoint);
                points.AddRange(GetParallelPoints(-GetParallelOffset(), startPoint, endPoint));

                PdfPoint lowerLeftCorner = points.First();
                foreach (PdfPoint point in points.Skip(1))
                {
                    _ = lowerLeftCorner.MinimumSize(point);
                }
                return lowerLeftCorner;
            }

            return startPoint.GetLocation().DeepCopy().MinimumSize(endPoint);
        }

        /// <summary>
        /// Same rule as LeftLowerCorner, taking maxima instead of minima.
        /// </summary>
        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            if (loadBothSides)
            {
                List<PdfPoint> points = GetParallelPoints(GetParallelOffset(), startPoint, endPoint);
                points.AddRange(GetParallelPoints(-GetParallelOffset(), startPoint, endPoint));

                PdfPoint rightTopCorner = points.First();
                foreach (PdfPoint point in points.Skip(1))
                {
                    _ = rightTopCorner.MaximumSize(point);
                }
                return rightTopCorner;
            }

            return startPoint.GetLocation().DeepCopy().MaximumSize(endPoint);
        }

        /// <summary>
        /// A fresh GUID as group name keeps this leader in a group of its own; a later call
        /// replaces the stored leader.
        /// </summary>
        public IForceMultiLeaderBuilder<IMomentLineLoadBuilder> AddMultiLeader()
        {
            multiLeader = new ForceMultiLeaderBuilder<IMomentLineLoadBuilder>(CanvasObject, this, Guid.NewGuid().ToString());
            return multiLeader;
        }

        public IForceMultiLeaderBuilder<IMomentLineLoadBuilder> AddMultiLeader(string groupName)
        {
            multiLeader = new ForceMultiLeaderBuilder<IMomentLineLoadBuilder>(CanvasObject, this, groupName);
            return multiLeader;
        }

        public override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Zero counts as positive, so values 0 and 5 take the same-sign path and draw from start
        /// to end, while -2 and -4 draw from end to start.
        /// </summary>
        public override void Create()
        {
            if (!SameSign())
            {
                DifferentSignValues();
                return;
            }

            if (startValue < 0)
            {
                Draw(endPoint, startPoint);
            }
            else
            {
                Draw(startPoint, endPoint);
            }
        }

        /// <summary>
        /// Without a multi-leader there is nothing to place; otherwise the leader is added at the
        /// member's midpoint, looking along the counter-clockwise perpendicular.
        /// </summary>
        public override void SetGroup()
        {
            if (multiLeader is null)
            {
                return;
            }

            PdfPoint center = new PdfLineSegment(startPoint, endPoint).GetCenter();

            PdfPoint viewingDirection = new PdfPoint(startPoint, endPoint).PerpendicularCounterClockwise().ConvertToUnitVector();

            // Only when the unit viewing direction points along +X or +Y (a component within 1e-6
            // of 1) is the whole load's box marked as an area the leader must avoid.
            if (Math.Abs(viewingDirection.X - 1) < Math.Pow(10, -6) || Math.Abs(viewingDirection.Y - 1) < Math.Pow(10, -6))
            {
                multiLeader.InvalidAreas.Add(new BoundingBox2D(LeftLowerCorner(), RightTopCorner()));
            }
            multiLeader.AddToCanvas(center, viewingDirection);
        }

        public override void CreateAction()
        {
            CreateAction(loadBothSides ? 9 : 6);
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.MomentLineLineLoadBuilder;
        }

        /// <summary>
        /// Must run before any point or drawing call, since both point builders are created here
        /// and bound to this builder and canvas object; unlike line loads, nothing joins a force
        /// collector.
        /// </summary>
        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            startPoint = new PointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>>(this, canvasObject);
            endPoint = new PointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>(this, canvasObject);
            SetBuilder<MomentLineLineLoadBuilder>(this, canvasObject);

            return this;
        }

        public override void ScaleEverything(double scalingFactor) => ScaleEverythingExceptFontSize(scalingFactor);

        /// <summary>
        /// Only the offset and the two points are scaled; the start and end values stay as given.
        /// </summary>
        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            startPoint.Scale(scalingFactor);
            endPoint.Scale(scalingFactor);
        }

        /// <summary>
        /// Defaults to true; passing false goes back to a single run.
        /// </summary>
        public IMomentLineLoadBuilder ActionEqualReaction(bool actionIsEqualToReaction = true)
        {
            loadBothSides = actionIsEqualToReaction;
            return this;
        }

        /// <summary>
        /// Splits a member whose values change sign. It finds the crossing as a fraction along the
        /// member, turns that into a point, and measures its distance from each end against twice
        /// the arrow size.
        /// </summary>
        private void DifferentSignValues()
        {
            ArrowsAlongLine arrowFactory = new ArrowsAlongLine(CanvasObject.PdfBuilder, startPoint, endPoint);
            double arrowHeight = arrowFactory.ArrowSize;
            double maxArrowHeight = arrowHeight;

            // The values are set against the fraction along the member, 0 at the start and 1 at
            // the end, and the zero crossing of that value line gives the fraction directly.
            PdfLine zeroLine = new PdfLine(new PdfPoint(0, 0), new PdfPoint(1, 0));
            PdfLine input = new PdfLine(new PdfPoint(0, startValue), new PdfPoint(1, endValue));

            // Example: values 2 and -3 give a crossing at 0.4, so the fraction is 0.4.
            double whereIsTheIntersection = zeroLine.GetIntersection(input).VectorLength();

            // Moves from the start by that fraction of the start-to-end vector; fraction 0.4 on a
            // member from (0,0) to (10,0) gives (4,0).
            PdfPoint intersection = startPoint.GetLocation()
                                              .DeepCopy()
                                              .Add(new PdfPoint(startPoint, endPoint).Scale(whereIsTheIntersection));

            double distanceFromStart = new PdfPoint(startPoint, intersection).VectorLength();
            double distanceFromEnd = new PdfPoint(endPoint, intersection).VectorLength();

            // A crossing closer than two arrow sizes to the start leaves no room there, so the
            // whole member takes the end value's sign: a negative start draws start to end, as a
            // positive value does in Create.
            if (distanceFromStart < maxArrowHeight * 2)
            {
                if (startValue < 0)
                {
                    Draw(startPoint, endPoint);
                }
                else
                {
                    Draw(endPoint, startPoint);
                }
                return;
            }
            else if (distanceFromEnd < maxArrowHeight * 2)
            {
                if (startValue < 0)
                {
                    Draw(endPoint, startPoint);
                }
                else
                {
                    Draw(startPoint, endPoint);
                }
                return;
            }

            // Each part keeps the direction Create gives its sign (positive start to end, negative
            // end to start). So the arrows point away from the crossing when the start is
            // negative, and toward it otherwise.
            if (startValue < 0)
            {
                Draw(intersection, startPoint);
                Draw(intersection, endPoint);
            }
            else
            {
                Draw(startPoint, intersection);
                Draw(endPoint, intersection);
            }
        }

        private bool SameSign()
        {
            return (startValue >= 0 && endValue >= 0) || (startValue < 0 && endValue < 0);
        }

        /// <summary>
        /// The left run is drawn first to last and the right run last to first, so the two offset
        /// copies point in opposite directions.
        /// </summary>
        private void Draw(IPoint start, IPoint end)
        {
            if (!loadBothSides)
            {
                OneSide(start, end);
                return;
            }

            List<PdfPoint> leftPoints = GetParallelPoints(GetParallelOffset(), start, end);
            OneSide(leftPoints.First(), leftPoints.Last());
            List<PdfPoint> rightPoints = GetParallelPoints(-GetParallelOffset(), start, end);
            OneSide(rightPoints.Last(), rightPoints.First());
        }

        /// <summary>
        /// Draws one run on a continued canvas. ArrowsAlongLine supplies the direction, arrow
        /// count, length, head size and spacing. Each pass adds two arrowheads to one path.
        /// </summary>
        private void OneSide(IPoint start, IPoint end)
        {
            ICanvasBuilderFacade continueBuilder = CanvasObject.PdfBuilder.ContinueCanvas();
            ArrowsAlongLine arrowFactory = new ArrowsAlongLine(CanvasObject.PdfBuilder, start, end);

            PdfPoint firstStart = start.CastToPdfPoint().DeepCopy();
            // firstEnd lies one arrow length along the direction, less one head size, and
            // secondStart lies one more head size back, so the two heads of each arrow sit a head
            // size apart.
            PdfPoint firstEnd = firstStart.DeepCopy().Add(arrowFactory.Direction.DeepCopy().Scale(arrowFactory.ArrowLength)).Subtract(arrowFactory.GetArrowHeadSize());
            PdfPoint secondStart = firstEnd.DeepCopy().Subtract(arrowFactory.GetArrowHeadSize());

            IPathBuilder pathBuilder = continueBuilder.AddShape();

            PdfPoint offset = arrowFactory.GetOffsetToNextArrow();
            for (int i = 0; i < arrowFactory.NumberOfArrows; i++)
            {
                _ = pathBuilder.MoveTo(firstStart.X, firstStart.Y)
                    .ArrowTo(secondStart.X, secondStart.Y)
                    .Offset(arrowFactory.GetArrowHeadSize().X, arrowFactory.GetArrowHeadSize().Y)
                     .ArrowLineWidth(0)
                     .SetArrowSize(arrowFactory.ArrowSize)
                    .MoveTo(firstEnd.X, firstEnd.Y)
                    .ArrowTo(firstEnd.X, firstEnd.Y).ToWardOtherPoint().ArrowComesFromNextPoint().ArrowLineWidth(0).SetArrowSize(arrowFactory.ArrowSize);

                // Add changes these points in place, moving all three by one spacing to the next
                // arrow.
                firstStart.Add(offset);
                firstEnd.Add(offset);
                secondStart.Add(offset);
            }

            // All arrows share one path, which gets its layer, color and line width and is built
            // once after the loop.
            _ = pathBuilder.MoveTo(end.X + offset.X, end.Y + offset.Y)
                    .Set()
                    .AddToLayer(CanvasObject.LayerName)
                    .Stroke(Conversion.RGBToHEX(color)).LineWidthMillimeter(arrowFactory.LineWidth).Build();
        }

        /// <summary>
        /// Shifts both ends by the same perpendicular vector of length offset. Positive directions
        /// turn counter-clockwise and the rest clockwise, so a segment and its reverse land on the
        /// same side.
        /// </summary>
        private List<PdfPoint> GetParallelPoints(double offset, IPoint start, IPoint end)
        {
            PdfPoint direction = new PdfPoint(start, end).ConvertToUnitVector();
            direction = IsDirectionPositive(direction) ? direction.PerpendicularCounterClockwise() : direction.PerpendicularClockwise();
            _ = direction.Scale(offset);

            return new List<PdfPoint>() { start.CastToPdfPoint().DeepCopy().Add(direction),
            end.CastToPdfPoint().DeepCopy().Add(direction)};
        }

        /// <summary>
        /// For example, (-1,0) and (0,1) count as positive, while (1,0) and (0,-1) do not; an X
        /// within 1e-5 of zero counts as vertical.
        /// </summary>
        private static bool IsDirectionPositive(PdfPoint vector)
        {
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

        /// <summary>
        /// Follows the settings' conversion of a unit line force, so changing that size changes
        /// both the gap between the two runs and the box.
        /// </summary>
        private double GetParallelOffset()
        {
            return CanvasObject.PdfBuilder.Settings.Sizes.ConvertLineForce(1, 1) / 35;
        }
    }
}
