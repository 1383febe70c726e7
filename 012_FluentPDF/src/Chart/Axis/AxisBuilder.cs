/*
 * Builds one chart axis, horizontal or vertical, and draws it on the chart canvas as an axis line,
 * tick markers with numeric labels, optional grid lines and an optional caption. The fluent
 * setters only record settings; the data range then arrives through SetMinimumValue and
 * SetMaximumValue, which round it outward to whole marker intervals. CalculateScalingFactor needs
 * AxisLength set first; it widens the interval until the labels fit and derives MarkerDivisions
 * and AxisScalingFactor, which every drawing method relies on. CreateGrid stores the opposite
 * axis, which CreateMarkersWithLabel reads, so CreateGrid must run before Create. All shapes are
 * offset from the chart's graph-area reference, and a Y axis reuses X-axis geometry by swapping
 * coordinates.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.ExtensionMethods;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using iText.Kernel.Colors;

#endregion

namespace FluentPDF.Chart.Axis
{
    /// <summary>
    /// One instance serves both the IAxisBuilder and IMirrorAxisBuilder fluent interfaces, so
    /// settings made through either land on the same axis state.
    /// </summary>
    internal sealed class AxisBuilder : IAxisBuilder, IMirrorAxisBuilder
    {
        #region Fields

        private readonly IPdfBuilder pdfBuilder;
        private readonly ChartBuilder chartBuilder;
        /// <summary>
        /// Assigned only by CreateGrid and dereferenced by CreateMarkersWithLabel, so markers
        /// cannot be drawn before CreateGrid has run.
        /// </summary>
        private AxisBuilder oppositeAxis;
        internal AxisDirection Direction;

        /// <summary>
        /// Set by MinimumValue and MaximumValue so that SetMarkerValues keeps a user-given bound
        /// instead of deriving it from the data.
        /// </summary>
        internal bool MinMarkerValueLocked = false;
        internal bool MaxMarkerValueLocked = false;

        private bool showGrid = false;

        /// <summary>
        /// When true, marker values are listed in reverse, so the labels count down along the axis
        /// while tick positions still run from the origin.
        /// </summary>
        internal bool MirrorAxis = false;

        /// <summary>
        /// Caption text; an empty caption makes CreateLabels draw nothing.
        /// </summary>
        internal readonly TextStringBuilder<IAxisBuilder> label;

        #endregion

        #region constants

        private const double AxisLineWidth = 1;

        private const LineStyle AxisLineStyle = LineStyle.Solid;

        internal readonly float FontSize = 8;

        internal readonly double MarkerLength = 2; //Length of marker minus Half of length below and other half over axis

        private const double MarkerWidth = 0.5;

        #endregion

        #region Getter/Setter

        /// <summary>
        /// Value step between neighbouring markers; CalculateScalingFactor may enlarge it, so it
        /// can differ from what NumberInterval set.
        /// </summary>
        private double markerInterval = 1;

        private DeviceRgb axisColor = Common.Conversion.Color(Enum.Color.Black);

        private DeviceRgb gridColor = Common.Conversion.Color(Enum.Color.LightGray);

        /// <summary>
        /// MinMarkerValue and MaxMarkerValue are the first and last marker values; MinValue and
        /// MaxValue are the data range they are derived from. All four stay infinite until set.
        /// </summary>
        internal double MinMarkerValue { get; private set; } = double.NegativeInfinity;

        internal double MaxMarkerValue { get; private set; } = double.PositiveInfinity;

        internal double MinValue { get; private set; } = double.NegativeInfinity;

        internal double MaxValue { get; private set; } = double.PositiveInfinity;

        /// <summary>
        /// Drawing length of the axis; it must be set before CalculateScalingFactor, which divides
        /// it into marker distances.
        /// </summary>
        internal double AxisLength;

        /// <summary>
        /// Drawing length per value unit, MarkerDistance divided by markerInterval; a value v sits
        /// at v times this factor from the axis start.
        /// </summary>
        internal double AxisScalingFactor;

        /// <summary>
        /// Number of intervals on the axis, so MarkerDivisions + 1 markers and grid lines are
        /// drawn.
        /// </summary>
        internal int MarkerDivisions = 0;

        internal double MarkerDistance = 0;

        internal double Location = 0;

        #endregion

        #region Constructor

        /// <summary>
        /// The caption builder gets this axis as its parent, so ending the caption chain returns to
        /// the axis.
        /// </summary>
        internal AxisBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.chartBuilder = chartBuilder;

            label = new TextStringBuilder<IAxisBuilder>(this, pdfBuilder);
        }


        #endregion

        #region FromChartBuilder

        /// <summary>
        /// Locks the lower marker bound; later data-driven calls to SetMinimumValue no longer
        /// change MinMarkerValue.
        /// </summary>
        public IAxisBuilder MinimumValue(double value)
        {
            MinMarkerValue = value;
            MinMarkerValueLocked = true;

            return this;
        }


        /// <summary>
        /// Recomputes both marker bounds, not only the lower one, because SetMarkerValues handles
        /// both.
        /// </summary>
        internal void SetMinimumValue(double value)
        {
            MinValue = value;

            SetMarkerValues();
        }


        public IAxisBuilder MaximumValue(double value)
        {
            MaxMarkerValue = value;
            MaxMarkerValueLocked = true;

            return this;
        }


        internal void SetMaximumValue(double value)
        {
            MaxValue = value;

            SetMarkerValues();
        }


        /// <summary>
        /// Rounds the data range outward to whole intervals. Example with interval 2: MinValue -3.7
        /// gives Floor(-1.85) * 2 = -4 and MaxValue 9.1 gives Ceiling(4.55) * 2 = 10. Locked bounds
        /// are kept as given.
        /// </summary>
        internal void SetMarkerValues()
        {
            const int rounding = 3;

            if (!MinMarkerValueLocked)
            {
                // A value within one hundredth of an interval of zero counts as zero, so with
                // interval 1 a minimum of 0.004 yields a marker bound of 0, not an extra step.
                double minRounded = Math.Abs(MinValue) < markerInterval / 100d ? 0 : MinValue;
                MinMarkerValue = Math.Floor((minRounded / markerInterval)) * markerInterval;
                MinMarkerValue = MinMarkerValue.RoundToDecisive(rounding);
            }

            if (!MaxMarkerValueLocked)
            {
                double maxRounded = Math.Abs(MaxValue) < markerInterval / 100d ? 0 : MaxValue;
                // Rounding to six places before Ceiling keeps a value such as 2.0000000001 with
                // interval 1 at 2 instead of pushing it up to 3.
                MaxMarkerValue = Math.Ceiling((maxRounded.Round(6) / markerInterval)) * markerInterval;
                MaxMarkerValue = MaxMarkerValue.RoundToDecisive(rounding);
            }

            // A collapsed nonzero range is made symmetric around zero: bounds 5 and 5 become -5
            // and 5. This also applies to locked bounds.
            if (MaxMarkerValue.Equals(MinMarkerValue) && MaxMarkerValue != 0)
            {
                MinMarkerValue = -Math.Abs(MaxMarkerValue);
                MaxMarkerValue = -MinMarkerValue;
            }

            // A range collapsed at zero becomes one interval on each side, so there is always at
            // least one division.
            if (MaxMarkerValue.Equals(MinMarkerValue) && MaxMarkerValue == 0)
            {
                MaxMarkerValue = markerInterval;
                MinMarkerValue = -markerInterval;
            }
        }


        /// <summary>
        /// Sets only the starting interval; CalculateScalingFactor enlarges it if the labels would
        /// not fit.
        /// </summary>
        public IAxisBuilder NumberInterval(double value)
        {
            markerInterval = value;

            return this;
        }


        public IAxisBuilder Color(Enum.Color color)
        {
            axisColor = Common.Conversion.Color(color);
            return this;
        }


        /// <summary>
        /// The hex string is converted to RGB here, so the drawing methods only deal with
        /// DeviceRgb.
        /// </summary>
        public IAxisBuilder Color(string hexColor)
        {
            axisColor = Common.Conversion.HEXToRGB(hexColor);
            return this;
        }


        public IAxisBuilder ShowGrid(bool show)
        {
            showGrid = show;

            return this;
        }


        /// <summary>
        /// Takes effect only when ShowGrid is true and the colour differs from the chart canvas
        /// colour.
        /// </summary>
        public IAxisBuilder GridColor(Enum.Color color)
        {
            gridColor = Common.Conversion.Color(color);
            return this;
        }

        #endregion

        #region FromMirrorAxis

        public IAxisBuilder Mirror(bool mirror)
        {
            MirrorAxis = mirror;

            return this;
        }


        #endregion

        #region Label

        /// <summary>
        /// Clearing first makes a repeated call replace the caption rather than extend it.
        /// </summary>
        public ITextStringBuilder<IAxisBuilder> Label(string text)
        {
            label.Clear();
            return label.Append(text);
        }


        /// <summary>
        /// Clears the caption and hands back the builder so text can be appended piece by piece.
        /// </summary>
        public IAppendText<ITextStringBuilder<IAxisBuilder>> Label()
        {
            label.Clear();
            return label;
        }
        #endregion


        #region PDF - Building

        /// <summary>
        /// Draws the axis line first, then markers with labels, then the caption; all three read
        /// the axis intersection point from the chart's axis selector.
        /// </summary>
        internal void Create()
        {
            CreateAxisLine();
            CreateMarkersWithLabel();
            CreateLabels();
        }


        /// <summary>
        /// The opposite axis is stored before the early return so marker drawing has it even when
        /// no grid is drawn.
        /// </summary>
        internal void CreateGrid(AxisBuilder oppositeAxis)
        {
            this.oppositeAxis = oppositeAxis;

            // Grid lines in the canvas colour would be invisible, so none are drawn.
            if (!showGrid || gridColor.Equals(chartBuilder.CanvasColor))
            {
                return;
            }

            for (int markerIndex = 0; markerIndex <= MarkerDivisions; markerIndex++)
            {
                // Offset of the grid line along the axis; with interval 2 and scaling factor 5 the
                // lines lie at 0, 10, 20 and so on.
                var gridValue = markerInterval * markerIndex * AxisScalingFactor;
                PdfPoint point = new PdfPoint(gridValue, 0);

                if (Direction == AxisDirection.Y)
                {
                    // For a Y axis the offset becomes vertical, and the line runs to RightBottom,
                    // giving a horizontal grid line; an X-axis line runs to LeftTop and is
                    // vertical.
                    point = point.SwitchCoordinates();
                }

                chartBuilder.ChartCanvas.AddShape()
                    .MoveTo()
                    .RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(point.X, point.Y).RectanglePosition(LocationRectangle.LeftBottom)
                    .LineTo()
                    .RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(point.X, point.Y).RectanglePosition(Direction == AxisDirection.X ? LocationRectangle.LeftTop : LocationRectangle.RightBottom)
                    .Set()
                    .LineStyle(LineStyle.Solid).LineWidth(MarkerWidth).AddToLayer(chartBuilder.LayerName)
                    .Stroke(gridColor.RGBToHEX());
            }
        }


        /// <summary>
        /// Draws the axis across the whole graph area, horizontal at the intersection's Y for an X
        /// axis and vertical at its X for a Y axis.
        /// </summary>
        private void CreateAxisLine()
        {
            PdfPoint intersectionPoint = chartBuilder.AxisSelectorBuilder.GetAxisIntersectionPoint();

            LocationRectangle lower = LocationRectangle.LeftBottom;
            LocationRectangle upper = LocationRectangle.RightBottom;
            PdfPoint point = new PdfPoint(0, intersectionPoint.Y);

            if (Direction == AxisDirection.Y)
            {
                point = new PdfPoint(intersectionPoint.X, 0);
                lower = LocationRectangle.LeftBottom;
                upper = LocationRectangle.LeftTop;
            }

            chartBuilder.ChartCanvas.AddShape()
                .MoveTo()
                .RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(point.X, point.Y).RectanglePosition(lower)
                .LineTo()
                .RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(point.X, point.Y).RectanglePosition(upper)
                .Set()
                .LineStyle(AxisLineStyle).LineWidth(AxisLineWidth).AddToLayer(chartBuilder.LayerName)
                .Stroke(axisColor.RGBToHEX());
        }


        private void CreateMarkersWithLabel()
        {
            PdfPoint intersectionPoint = chartBuilder.AxisSelectorBuilder.GetAxisIntersectionPoint();
            // Marker values start at MinMarkerValue and step by markerInterval, MarkerDivisions +
            // 1 of them.
            List<double> markerValues = Enumerable.Range(0, MarkerDivisions + 1).Select(x => MinMarkerValue + x * markerInterval).ToList();
            if (MirrorAxis)
            {
                markerValues.Reverse();
            }

            int actualMarkerIndex = -1;
            foreach (double value in markerValues)
            {
                ++actualMarkerIndex;

                double roundedMarkerValue = value.RoundToDecisive(3);
                PdfPoint markerTextSize = Common.Conversion.GetTextSize(Convert.ToString(roundedMarkerValue, CultureInfo.InvariantCulture), FontSize).Scale(1 / Common.Conversion.PointToMillimeter);
                IPathBuilder markerShape = null;
                IAppendText<ICanvasTextBuilder> markerText = null;
                // The position comes from the marker's index, not its value, so reversed values of
                // a mirrored axis still go out in ascending positions. Example: index 3, interval
                // 0.5, scaling 10 gives offset 15.
                var xMarker = actualMarkerIndex * markerInterval;
                // The tick begins MarkerLength below the axis and lengthLine ends MarkerLength
                // above it, so it crosses the axis in its middle.
                PdfPoint startLine = new PdfPoint((xMarker > 0 ? xMarker : 0) * AxisScalingFactor, (Direction == AxisDirection.X ? intersectionPoint.Y : intersectionPoint.X) - MarkerLength);
                PdfPoint lengthLine = startLine.DeepCopy().Add(0, 2 * MarkerLength);
                PdfPoint startText = startLine.DeepCopy().Subtract(0, MarkerLength / 2);

                HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center;
                VerticalAlignment verticalAlignment = VerticalAlignment.Top;

                switch (Direction)
                {
                    //X Axis
                    case AxisDirection.X:

                        // If the X axis lies on the top edge, the label moves above the tick by
                        // the tick length plus the text height and is bottom-aligned.
                        if (MirrorMarkerLabels())
                        {
                            startText.Add(0, 2 * MarkerLength + markerTextSize.Y);
                            verticalAlignment = VerticalAlignment.Bottom;
                        }

                        break;

                    //Y Axis
                    case AxisDirection.Y:

                        // On a Y axis, a label that would overlap the visible peak line is skipped
                        // entirely, tick included.
                        bool markedRemoved = CheckIfMarkerIsRemoved(markerTextSize, roundedMarkerValue);
                        if (markedRemoved)
                        {
                            continue;
                        }

                        horizontalAlignment = HorizontalAlignment.Right;
                        verticalAlignment = VerticalAlignment.Middle;

                        // The Y axis reuses the X-axis geometry with coordinates swapped, so
                        // offsets along the axis become vertical.
                        startLine = startLine.SwitchCoordinates();
                        lengthLine = lengthLine.SwitchCoordinates();
                        startText = startText.SwitchCoordinates();

                        // On a Y axis at the right edge the label moves to the right of the tick
                        // and is left-aligned.
                        if (MirrorMarkerLabels())
                        {
                            startText.Add(2 * MarkerLength + markerTextSize.Y, 0);
                            horizontalAlignment = HorizontalAlignment.Left;
                        }

                        break;
                }

                // A marker whose value lies within 1e-6 of the opposite axis's Location gets no
                // tick and no label, unless this axis's Location equals the opposite axis's first
                // or last marker value.
                if (Math.Abs(value - oppositeAxis.Location) > Math.Pow(10, -6) || Location.Equals(oppositeAxis.MinMarkerValue) || Location.Equals(oppositeAxis.MaxMarkerValue))
                {
                    markerShape = chartBuilder.ChartCanvas.AddShape()
                        .MoveTo()
                        .RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(startLine.X, startLine.Y).RectanglePosition(LocationRectangle.LeftBottom)
                        .LineTo()
                        .RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(lengthLine.X, lengthLine.Y).RectanglePosition(LocationRectangle.LeftBottom);

                    markerText = chartBuilder.ChartCanvas.AddText()
                        .InsertionPoint()
                        .RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(startText.X, startText.Y).RectanglePosition(LocationRectangle.LeftBottom);
                }

                // Null-conditional calls style and place the tick and label only when the check
                // above created them.
                markerShape?.Set().LineStyle(LineStyle.Solid).LineWidth(MarkerWidth).AddToLayer(chartBuilder.LayerName).Stroke(axisColor.RGBToHEX());

                markerText?.Append(roundedMarkerValue).TextStyle
                    .Size(FontSize).Color(axisColor.RGBToHEX()).Return().AddToLayer(chartBuilder.LayerName)
                    .TextAlignment(horizontalAlignment)
                    .VerticalAlignment(verticalAlignment);
            }
        }


        /// <summary>
        /// Compares with exact equality, so only an axis lying exactly on the far chart edge
        /// mirrors its labels.
        /// </summary>
        internal bool MirrorMarkerLabels()
        {
            PdfPoint intersectionPoint = chartBuilder.AxisSelectorBuilder.GetAxisIntersectionPoint();
            if (Direction == AxisDirection.X)
            {
                return intersectionPoint.Y.Equals(chartBuilder.ChartHeight);
            }

            return intersectionPoint.X.Equals(chartBuilder.ChartWidth);
        }


        /// <summary>
        /// Converts 1.5 times the text height into value units by dividing by AxisScalingFactor,
        /// then removes a label whose band straddles the rounded data maximum or minimum while that
        /// peak line is visible. Example: height 3 and scaling 2 give a band of 2.25; value 10 and
        /// maximum 11 span 8.875 to 11.125, so the label is removed. A peak of zero never removes a
        /// label.
        /// </summary>
        private bool CheckIfMarkerIsRemoved(PdfPoint textSize, double textValue)
        {
            double maxPeakGraphInt = MaxValue.RoundToDecisive(3);
            double minPeakGraphInt = MinValue.RoundToDecisive(3);

            double textSizeReal = textSize.GetY() * 1.5 / AxisScalingFactor;

            bool tooCloseToMax = maxPeakGraphInt != 0 && textValue + textSizeReal / 2 > maxPeakGraphInt && textValue - textSizeReal / 2 < maxPeakGraphInt;

            bool tooCloseToMin = minPeakGraphInt != 0 && textValue - textSizeReal / 2 < minPeakGraphInt && textValue + textSizeReal / 2 > minPeakGraphInt;

            if ((tooCloseToMax && chartBuilder.MaxPeakGraphVisible) || (tooCloseToMin && chartBuilder.MinPeakGraphVisible))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns the width of the wider of the two formatted values.
        /// </summary>
        private double MaxTextSizeX(double minMarkerValue, double maxMarkerValue)
        {
            string minString = Convert.ToString(minMarkerValue, CultureInfo.InvariantCulture);
            string maxString = Convert.ToString(maxMarkerValue, CultureInfo.InvariantCulture);

            var sizeMin = Common.Conversion.GetTextSize(minString, FontSize).Scale(1 / Common.Conversion.PointToMillimeter);
            var sizeMax = Common.Conversion.GetTextSize(maxString, FontSize).Scale(1 / Common.Conversion.PointToMillimeter);

            return Math.Max(sizeMin.GetX(), sizeMax.GetX());
        }


        private void CreateLabels()
        {
            if (label.GetText() == "")
            {
                return;
            }

            var xParameter = GetLabelInsertionPoint();

            // A Y-axis caption is rotated by a quarter turn and anchored at the top centre, an
            // X-axis caption at the bottom centre.
            chartBuilder.ChartCanvas.AddText()
                .InsertionPoint().RelativeToBuildReference(chartBuilder.GetGraphAreaReference()).Offset(xParameter.X, xParameter.Y).RectanglePosition(Direction == AxisDirection.X ? LocationRectangle.CenterBottom : LocationRectangle.CenterTop)
                .Append(label.GetText()).Rotate(Direction == AxisDirection.Y ? Math.PI / 2 : 0)
                .TextStyle.Size(FontSize).Color(axisColor.RGBToHEX()).Return().AddToLayer(chartBuilder.LayerName)
                .TextAlignment(HorizontalAlignment.Center).VerticalAlignment(VerticalAlignment.Top);
        }


        private PdfPoint GetLabelInsertionPoint()
        {
            // Every caption starts one and a half marker lengths outside the axis.
            var location = -MarkerLength * 1.5;

            PdfPoint intersectionPoint = chartBuilder.AxisSelectorBuilder.GetAxisIntersectionPoint();

            switch (Direction)
            {
                case AxisDirection.X:
                    // If the X axis lies within 3 of the bottom, the caption drops one more line
                    // height and marker length to clear the marker labels.
                    if (intersectionPoint.Y.Round(3) <= 3)
                    {
                        location += -FontSize / Common.Conversion.PointToMillimeter - MarkerLength;
                    }

                    return new PdfPoint(0, location);

                case AxisDirection.Y:
                    PdfPoint textSize = Common.Conversion.GetTextSize(label.GetText(), FontSize).Scale(1 / Common.Conversion.PointToMillimeter);
                    var maxMarkerTextWidth = GetMaxMarkerTextWidth();

                    // If the Y axis lies on the left edge, the caption moves left past the widest
                    // marker label and another marker length, then by its own text height, since
                    // rotated text occupies its height horizontally.
                    if (intersectionPoint.X == 0)
                    {
                        location += -maxMarkerTextWidth - MarkerLength;
                    }

                    return new PdfPoint(location - textSize.Y, 0);
            }

            // Reached only for a direction value other than X or Y.
            throw new ArgumentOutOfRangeException();
        }


        private double GetMaxMarkerTextWidth()
        {
            // The width of the negative interval is included as well, so a label such as a
            // negative step is covered even when it is wider than both bounds.
            return Math.Max(MaxTextSizeX(MinMarkerValue, MaxMarkerValue),
                Common.Conversion.GetTextSize(Convert.ToString(-markerInterval, CultureInfo.InvariantCulture), FontSize).Scale(1 / Common.Conversion.PointToMillimeter).GetX());
        }


        /// <summary>
        /// Finds an interval whose labels fit along the axis and derives the marker distance and
        /// scaling factor from it.
        /// </summary>
        internal void CalculateScalingFactor()
        {
            // A Y axis needs one font height of room per marker; an X axis uses the wider of the
            // label for MinMarkerValue plus one step and the label for MaxMarkerValue.
            var textSize = FontSize / Common.Conversion.PointToMillimeter;

            if (Direction == AxisDirection.X)
            {
                TextStringBuilder<IAxisBuilder> minMarkerValPlusOneStep = new TextStringBuilder<IAxisBuilder>(this, pdfBuilder);
                minMarkerValPlusOneStep.Append(MinMarkerValue + markerInterval);

                PdfPoint textSizeInPdfPoints = Common.Conversion.GetTextSize(minMarkerValPlusOneStep.GetText(), FontSize).Scale(1 / Common.Conversion.PointToMillimeter);

                TextStringBuilder<IAxisBuilder> minMarkerValStepMinusStep = new TextStringBuilder<IAxisBuilder>(this, pdfBuilder);
                minMarkerValStepMinusStep.Append(MaxMarkerValue);

                PdfPoint minMarkerValStepAdd1TextSize = Common.Conversion.GetTextSize(minMarkerValStepMinusStep.GetText(), FontSize).Scale(1 / Common.Conversion.PointToMillimeter);

                textSize = Math.Max(textSizeInPdfPoints.GetX(), minMarkerValStepAdd1TextSize.GetX());
            }

            //Could be negative = -1...
            var minMarkerDivisions = MinMarkerValue == 0 ? 0 : (int) Math.Abs(Math.Floor(MinMarkerValue / markerInterval)) * (MinMarkerValue / Math.Abs(MinMarkerValue));
            // Counts whole intervals below and above zero. Example: bounds -4 and 10 with interval
            // 2 give 2 + 5 = 7 divisions.
            var maxMarkerDivisions = MaxMarkerValue == 0 ? 0 : (int) Math.Abs(Math.Ceiling(MaxMarkerValue / markerInterval)) * (MaxMarkerValue / Math.Abs(MaxMarkerValue));
            MarkerDivisions = Convert.ToInt32(Math.Abs(maxMarkerDivisions)) + Convert.ToInt32(Math.Abs(minMarkerDivisions));

            int switchCase = 2;

            // While markers do not fit, the interval grows in a 1, 2, 5, 10, 20, 50 sequence.
            // Example: length 50 and text size 10 allow 5, so 7 divisions move the interval to 4,
            // giving 1 + 3 = 4 divisions, which fit.
            while (MarkerDivisions > Math.Floor(AxisLength / textSize))
            {
                switch (switchCase)
                {
                    case 2:
                        markerInterval *= 2;
                        switchCase = 5;
                        break;

                    case 5:
                        markerInterval /= 2;
                        markerInterval *= 5;
                        switchCase = 10;
                        break;

                    default:
                        markerInterval /= 5;
                        markerInterval *= 10;
                        switchCase = 2;
                        break;
                }

                minMarkerDivisions = MinMarkerValue == 0 ? 0 : (int) Math.Abs(Math.Floor(MinMarkerValue / markerInterval)) * (MinMarkerValue / Math.Abs(MinMarkerValue));
                maxMarkerDivisions = MaxMarkerValue == 0 ? 0 : (int) Math.Abs(Math.Ceiling(MaxMarkerValue / markerInterval)) * (MaxMarkerValue / Math.Abs(MaxMarkerValue));
                MarkerDivisions = Convert.ToInt32(Math.Abs(maxMarkerDivisions)) + Convert.ToInt32(Math.Abs(minMarkerDivisions));
            }

            // The marker bounds are recomputed for the new interval; in the example they become -4
            // and 12.
            SetMinimumValue(MinValue);
            SetMaximumValue(MaxValue);

            // Continuing the example, distance is 50 / 4 = 12.5 and scaling is 12.5 / 4 = 3.125
            // per value unit.
            MarkerDistance = AxisLength / MarkerDivisions;

            AxisScalingFactor = MarkerDistance / markerInterval;
        }


        #endregion

        #region Enum

        /// <summary>
        /// X lays markers along the horizontal; Y uses the same layout with coordinates swapped.
        /// </summary>
        internal enum AxisDirection
        {
            X = 1,
            Y = 2
        }

        #endregion


        /// <summary>
        /// Returns the owning chart builder so the fluent chain continues at chart level.
        /// </summary>
        public IUserChartBuilder Build()
        {
            return chartBuilder;
        }


        public PdfPoint LeftLowerCorner()
        {
            // The caption insertion point is computed and also drawn as a short red diagonal
            // stroke before it is returned.
            PdfPoint textPoint = GetLabelInsertionPoint();

            chartBuilder.ChartCanvas.AddShape()
                .MoveTo(textPoint.X, textPoint.Y).LineTo(textPoint.X + 5, textPoint.Y - 5)
                .Set().AddToLayer(chartBuilder.LayerName)
                .Stroke(Enum.Color.Red)
                .Build();

            return textPoint;
        }


        /// <summary>
        /// The axis caption's insertion point, as LeftLowerCorner gives it.
        /// </summary>
        public PdfPoint RightTopCorner()
        {
            // Unlike LeftLowerCorner, this draws nothing.
            return GetLabelInsertionPoint();
        }


        /// <summary>
        /// Explicit implementation of the fluent interface's GetType member, forwarding to the
        /// runtime type of this axis.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
