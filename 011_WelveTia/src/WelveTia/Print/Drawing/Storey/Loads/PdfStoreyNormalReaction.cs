/*
 * Draws one storey line load's normal reaction onto a PDF canvas as a leader label plus either a
 * load graph or a colour-coded intensity stroke. The constructor classifies each end as
 * compression or tension and sets the shared layer builder's IsUp flag. Create then either splits
 * a load whose sign changes into two single-sign parts, each handled by a new instance, or clips
 * the load to the reference segment, offsets it and draws it. The layer builder and canvas are
 * shared with those child instances, so the last constructor run decides IsUp.
 */
using System;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Loads.LineLoad;
using FluentPDF.Canvas;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using WelveTia.Print.Drawing.Object.Load.Line;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using FluentPDF.Common;

namespace WelveTia.Print.Drawing.Storey.Loads
{
    public class PdfStoreyNormalReaction
    {
        private readonly PdfLineLoadToolTip pdfLineLoadToolTip;
        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;
        private readonly string group;

        private readonly ICanvasBuilderFacade canvas;
        private readonly ILineLoad3D lineLoad;
        private readonly double elementThickness;
        private readonly LineSegment2D lineSegment2D;
        private readonly double maximumCompression;
        private readonly double maximumTension;
        private readonly double offsetValue;

        private LineSegment2D lineSegment;
        private readonly bool isStartValueCompression;
        private readonly bool isEndValueCompression;

        public PdfStoreyNormalReaction(PdfLineLoadToolTip pdfLineLoadToolTip,
            FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder,
            string group, ICanvasBuilderFacade canvas, ILineLoad3D lineLoad, double elementThickness,
            LineSegment2D lineSegment2D, double offsetValue, double maximumCompression, double maximumTension)
        {
            this.pdfLineLoadToolTip = pdfLineLoadToolTip;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
            this.group = group;
            this.canvas = canvas;
            this.lineLoad = lineLoad;
            this.elementThickness = elementThickness;
            this.lineSegment2D = lineSegment2D;
            this.offsetValue = offsetValue;
            this.maximumCompression = maximumCompression;
            this.maximumTension = maximumTension;

            // A negative value counts as compression; otherwise the flag keeps its default of
            // false (tension).
            if (lineLoad.StartValue < 0)
            {
                isStartValueCompression = true;
            }

            if (lineLoad.EndValue < 0)
            {
                isEndValueCompression = true;
            }

            // An end within 0.001 of zero takes the other end's sign, so a part ending at the zero
            // point is not treated as mixed. Start is settled first, so if both ends are near
            // zero, the end flag copies the start's updated flag.
            if (Math.Abs(lineLoad.StartValue) < Math.Pow(10, -3))
            {
                isStartValueCompression = isEndValueCompression;
            }

            if (Math.Abs(lineLoad.EndValue) < Math.Pow(10, -3))
            {
                isEndValueCompression = isStartValueCompression;
            }

            // IsUp is the inverse of IsTop for compression and equals IsTop for tension. This
            // mutates the builder shared with every other user of it.
            floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
            if (!isStartValueCompression)
            {
                floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsUp;
            }

            // Below the top, the two maxima exchange roles.
            if (!floorLoadPlanMembershipLayerBuilder.IsTop)
            {
                this.maximumCompression = maximumTension;
                this.maximumTension = maximumCompression;
            }
        }

        public void Create(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
        {
            // Mixed signs are drawn as two separate parts. For example, with start -4 and end 6,
            // the left part runs -4..0 and its zero end copies compression. The right part runs
            // 0..6 and is all tension, so neither part splits again, provided the split point's
            // value falls within the 0.001 tolerance.
            if (isStartValueCompression != isEndValueCompression)
            {
                BothCompressionTension(floorPlanLineLoadStyle);
                return;
            }

            var lineLoadLineSegment = LineSegment2D.NewLineSegment()
                .Point1(lineLoad.Start)
                .Point2(lineLoad.End);
            // Loads shorter than 0.001 have no direction to intersect or draw, so nothing is
            // emitted.
            if (lineLoadLineSegment.GetLength() < Math.Pow(10, -3))
            {
                return;
            }
            
            // Only the stretch overlapping the reference segment, which runs parallel to it within
            // a tolerance of 5, is drawn. The drawn segment spans the first to the last
            // intersection point.
            var interSections = lineSegment2D.GetIntersection(lineLoadLineSegment)
                .OnlyParallelIntersections()
                .Tolerance(5);
            var interSectionLineSegment = LineSegment2D.NewLineSegment()
                .Point1(interSections.First())
                .Point2(interSections.Last());

            // The drawing is shifted by the offset and then pulled back by half the element
            // thickness. For example, offset 10 and thickness 4 give a net shift of 8.
            lineSegment = interSectionLineSegment
                .Offset(offsetValue)
                .Offset(-elementThickness / 2);
            AddLeader();
            // Any other style value leaves only the leader drawn.
            switch (floorPlanLineLoadStyle)
            {
                case FloorPlanLineLoadStyle.Graph:
                    Graph();
                    break;
                case FloorPlanLineLoadStyle.Intensity:
                    Intensity();
                    break;
            }
        }

        /// <summary>
        /// Places a size-6 label at the segment centre giving the load's effective length in m and
        /// its resultant in kN. The no-overlap group keeps it from colliding with other labels in
        /// the same group.
        /// </summary>
        private void AddLeader()
        {
            var point = lineSegment.GetCenter();
            canvas.AddMultiLeader()
                .ArrowHeadLocation(point.X, point.Y)
                .MinimumDistanceToArrowHead(0)
                .AppendMath("L")
                .AppendMathSubscript("eff")
                .AppendEqual()
                .Append(lineLoad.GetLength())
                .AppendLine(" m")
                .AppendMath("Q")
                .AppendEqual()
                .Append(lineLoad.GetResultant())
                .Append(" kN")
                .TextStyle.Size(6)
                .Return()
                .NoOverLapGroupBuilder.AddToNoOverlapGroup(floorLoadPlanMembershipLayerBuilder.GroupName())
                .Build()
                .AddToLayer(floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName())
                .Build();
        }

        /// <summary>
        /// Strokes the segment as thick as the element, coloured by the IntensityReactions scheme.
        /// The value is the larger end magnitude, negated for compression: start -3.2 and end -5.1
        /// give -5.1.
        /// </summary>
        private void Intensity()
        {
            canvas.AddShape()
                .MoveTo(lineSegment.Point1.X, lineSegment.Point1.Y)
                .LineTo(lineSegment.Point2.X, lineSegment.Point2.Y)
                .Close()
                .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad), Fonts.Regular).Set()
                .Opacity(0.75)
                .StrokeColorScheme()
                .Name("IntensityReactions")
                .Value((Math.Max(Math.Abs(lineLoad.GetStartValue()), Math.Abs(lineLoad.GetEndValue()))
                    * (isStartValueCompression ? -1 : 1)).RoundToDecisive(3))
                .LineWidthMillimeter(elementThickness)
                .AddToLayer(floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName()).Build();
        }

        /// <summary>
        /// Draws a varying load diagram between the segment ends, red for compression and blue for
        /// tension, using the signed end values.
        /// </summary>
        private void Graph()
        {
            canvas.AddStructure.Forces.LineLoad()
                .StartPoint(lineSegment.Point1.X, lineSegment.Point1.Y)
                .EndPoint(lineSegment.Point2.X, lineSegment.Point2.Y)
                .StartValue(lineLoad.StartValue)
                .EndValue(lineLoad.EndValue)
                .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad), Fonts.Regular)
                .CompressionColor(Color.Red)
                .TensionColor(Color.Blue)
                .IsStartValueTension(!isStartValueCompression)
                .IsEndValueTension(!isEndValueCompression)
                .AddToLayer(floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName())
                .Build();
        }

        /// <summary>
        /// Each half is a deep copy cut at the zero location, so the original load is left
        /// unchanged. Both halves are rendered with the same context, left first and then right.
        /// </summary>
        private void BothCompressionTension(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
        {
            var location = lineLoad.GetLocationWhereValue0();

            var leftLineLoad = lineLoad.DeepCopy().SelectPart(lineLoad.GetStartPoint(), location);
            var leftPdfStoreyNormalReaction =
                new PdfStoreyNormalReaction(pdfLineLoadToolTip, floorLoadPlanMembershipLayerBuilder, group,
                    canvas, leftLineLoad, elementThickness, lineSegment2D, offsetValue, maximumCompression,
                    maximumTension);
            leftPdfStoreyNormalReaction.Create(floorPlanLineLoadStyle);
            
            var rightLineLoad = lineLoad.DeepCopy().SelectPart(location, lineLoad.GetEndPoint());
            var rightPdfStoreyNormalReaction =
                new PdfStoreyNormalReaction(pdfLineLoadToolTip, floorLoadPlanMembershipLayerBuilder, group,
                    canvas, rightLineLoad, elementThickness, lineSegment2D, offsetValue, maximumCompression,
                    maximumTension);
            rightPdfStoreyNormalReaction.Create(floorPlanLineLoadStyle);
        }
    }
}
