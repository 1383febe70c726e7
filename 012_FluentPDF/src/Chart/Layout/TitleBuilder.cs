using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;
using System;
using FluentPDF.Canvas.Content;
using FluentPDF.Chart.Axis;
using Path = System.IO.Path;
using iText.Kernel.Colors;

namespace FluentPDF.Chart.Layout
{
    /// <summary>
    /// Title builder.
    /// </summary> 
    internal sealed class TitleBuilder : UnicodeTextBuilder<ITitleBuilder>, ITitleBuilder, IBoundaryPlacement<ITitleBuilder>, IFontStyleBuilder<ITitleBuilder>
    {

        /// <summary>
        /// Flag to show the title or not.
        /// </summary>
        private bool showTitle = true;

        /// <summary>
        /// Boundary location for title box.
        /// </summary>
        private LocationRectangle titleLocation;

        /// <summary>
        /// True if the title should placed inside graph boundary.
        /// </summary>
        private bool insideGraphBoundary;

        /// <summary>
        /// Font size for title text.
        /// </summary>
        private float fontSize = 8.0f;

        /// <summary>
        /// Colour of title text.
        /// </summary>
        private DeviceRgb titleColor = new DeviceRgb(0, 0, 0);

        private readonly ChartBuilder chartBuilder;

        public TitleBuilder(ChartBuilder chartBuilder)
        {
            this.chartBuilder = chartBuilder;
        }

        /// <summary>
        /// Placement options for the title box.
        /// </summary>
        /// <returns>Object for boundary placent options.</returns>
        public IBoundaryPlacement<ITitleBuilder> Location()
        {
            return this;
        }

        /// <summary>
        /// Style for title text.
        /// </summary>
        /// <returns>Style for title text, </returns>
        public IFontStyleBuilder<ITitleBuilder> FontStyle()
        {
            return this;
        }

        /// <summary>
        /// Sets to show the title.
        /// </summary>
        /// <param name="show">If the title should be visible or not.</param>
        /// <returns>The title builder for chaining purposes.</returns>
        public ITitleBuilder IsVisible(bool show)
        {
            this.showTitle = show;

            return this;
        }

        /// <summary>
        /// Sets the title box inside the graph boundary.
        /// </summary>
        /// <param name="location">Rectanglular coordinate for title box.</param>
        /// <returns>Title builder for chaining purposes.</returns>
        public ITitleBuilder InsideGraphBoundary(LocationRectangle location)
        {
            this.insideGraphBoundary = true;
            this.titleLocation = location;

            return this;
        }

        /// <summary>
        /// Sets the title box outside the graph boundary.
        /// </summary>
        /// <param name="location">Rectanglular coordinate for title box.</param>
        /// <returns>Title builder for chaining purposes.</returns>
        public ITitleBuilder OutsideGraphBoundary(LocationRectangle location)
        {
            this.insideGraphBoundary = false;
            this.titleLocation = location;

            return this;
        }

        /// <summary>
        /// Build the chart.
        /// </summary>
        /// <returns>The chart builder.</returns>
        public IUserChartBuilder Build()
        {
            return this.chartBuilder;
        }

        /// <summary>
        /// Font colour for title.
        /// </summary>
        /// <param name="color">Colour of font.</param>
        /// <returns>Chart builder.</returns>
        public ITitleBuilder Color(FluentPDF.Enum.Color color)
        {
            this.titleColor = Conversion.Color(color);

            return this;
        }

        /// <summary>
        /// Font colour for title.
        /// </summary>
        /// <param name="hexColor">Color of font (in hexadecimal format such as #FF0000).</param>
        /// <returns>Chart builder.</returns>
        public ITitleBuilder Color(string hexColor)
        {
            this.titleColor = Conversion.HEXToRGB(hexColor);

            return this;
        }

        /// <summary>
        /// Font size for title.
        /// </summary>
        /// <param name="fontSize">Font size.</param>
        /// <returns>Chart builder.</returns>
        public ITitleBuilder FontSize(double fontSize)
        {
            this.fontSize = (float)fontSize;

            return this;
        }

        /// <summary>
        /// Font size for title.
        /// </summary>
        /// <param name="fontSize">Font size.</param>
        /// <returns>Chart builder.</returns>
        public ITitleBuilder FontSize(FluentPDF.Enum.FontSize fontSize)
        {
            this.fontSize = Conversion.FontSize(fontSize);

            return this;
        }

        /// <summary>
        /// Insert title in to a PDF chart.
        /// </summary>
        public void Create()
        {
            // No title is drawn when it is hidden or its text is empty.
            if (!this.showTitle || this.GetText() == "")
            {
                return;
            }

            AxisBuilder axisX = chartBuilder.AxisSelectorBuilder.XAxis;
            AxisBuilder axisY = chartBuilder.AxisSelectorBuilder.YAxis;

            string title = GetText();


            // The text size is turned into millimetres, matching the graph boundary values
            // multiplied by PointToMillimeter below.
            PdfPoint textSize = Conversion.GetTextSize(title, fontSize).Scale(1/ Conversion.PointToMillimeter);

            double textWidth = textSize.GetX();
            double textHeight = textSize.GetY();


            IBoundingBox graphBoundary = chartBuilder.ChartCanvas.GetObjectPosition(chartBuilder.GetGraphAreaReference());

            // This is the offset of the axis-range midpoint from the origin, in drawing units.
            // Example: markers 10 and -4 with scale 2 give (10-4)/2*2 = 6. A mirrored axis flips
            // the sign.
            double centerOffsetX = (Math.Abs(axisX.MaxMarkerValue) - Math.Abs(axisX.MinMarkerValue)) / 2 * axisX.AxisScalingFactor * (axisX.MirrorAxis ? -1 : 1);
            double centerOffsetY = (Math.Abs(axisY.MaxMarkerValue) - Math.Abs(axisY.MinMarkerValue)) / 2 * axisY.AxisScalingFactor * (axisY.MirrorAxis ? -1 : 1);

            // This is the default x for the outside Left cases, which leave titleX at the canvas's
            // left edge.
            double titleX = chartBuilder.ChartCanvas.LeftLowerCorner(true).X;
            double titleY;

            double axisMaxY = axisY.MaxMarkerValue * axisY.AxisScalingFactor;
            double axisMinY = axisY.MinMarkerValue * axisY.AxisScalingFactor;


            double centerBottomTop = centerOffsetY - textSize.Y / 2;
            double centerLeftRight = centerOffsetX - textSize.X / 2;

            double leftOuterMargin = graphBoundary.LeftLowerCorner().X * Conversion.PointToMillimeter + ChartLegendBuilder.Margin;
            double rightOuterMargin = graphBoundary.RightTopCorner().X * Conversion.PointToMillimeter - textSize.X - ChartLegendBuilder.Margin;

            // With a mirrored Y axis, the inner positions are shifted by the chart height because
            // the axis values count from the other edge.
            double innerBottomMargin = axisMinY + ChartLegendBuilder.Margin + (axisY.MirrorAxis ? chartBuilder.ChartHeight : 0);
            double innerTopMargin = axisMaxY - textSize.Y - ChartLegendBuilder.Margin + (axisY.MirrorAxis ? chartBuilder.ChartHeight : 0);

            double outerRightMargin = graphBoundary.RightTopCorner().X * Conversion.PointToMillimeter - textSize.X;

            // Outside positions sit just below the canvas bottom (minus the text height) or just
            // above its top.
            double outerBottomMargin = chartBuilder.ChartCanvas.LeftLowerCorner(true).Y - textSize.Y;
            double outerTopMargin = chartBuilder.ChartCanvas.RightTopCorner(true).Y;


            // Every enum value is handled; any other value throws. Each case must assign titleY,
            // or the code will not compile.
            switch (titleLocation)
            {
                case LocationRectangle.LeftBottom:
                    if(insideGraphBoundary) { titleX = leftOuterMargin; titleY = innerBottomMargin; } else { titleY = outerBottomMargin; }
                    
                    break;
                case LocationRectangle.LeftMiddle:
                    if(insideGraphBoundary) titleX = leftOuterMargin;
                    titleY = centerBottomTop;

                    break;
                case LocationRectangle.LeftTop:
                    if (this.insideGraphBoundary) { titleX = leftOuterMargin; titleY = innerTopMargin; } else { titleY = outerTopMargin; }
                    break;
                case LocationRectangle.CenterBottom:
                    titleX = centerLeftRight;
                    titleY = this.insideGraphBoundary ? innerBottomMargin : outerBottomMargin;

                    break;
                case LocationRectangle.Center:
                    titleX = centerLeftRight;
                    titleY = centerBottomTop;

                    break;
                case LocationRectangle.CenterTop:
                    titleX = centerLeftRight;
                    titleY = insideGraphBoundary ? innerTopMargin : outerTopMargin;
                    break;
                case LocationRectangle.RightBottom:
                    if (insideGraphBoundary) { titleX = rightOuterMargin; titleY = innerBottomMargin; } else { titleX = outerRightMargin; titleY = outerBottomMargin; }
                    break;
                case LocationRectangle.RightMiddle:
                    titleY = centerBottomTop;

                    if(insideGraphBoundary) {titleX = rightOuterMargin; } else { titleX = outerRightMargin; }
                    break;
                case LocationRectangle.RightTop:
                    if (insideGraphBoundary) { titleX = rightOuterMargin; titleY = innerTopMargin; } else { titleX = outerRightMargin; titleY = outerTopMargin; }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            //Create background box.
            this.chartBuilder.ChartCanvas.AddShape().MoveTo(titleX, titleY).LineTo(titleX, titleY + textHeight)
                .LineTo(titleX + textWidth, titleY + textHeight).LineTo(titleX + textWidth, titleY).Close()
                .Set().Opacity(0.8).Fill(FluentPDF.Enum.Color.White).AddToLayer(chartBuilder.LayerName).Build();

            //Add title
            this.chartBuilder.ChartCanvas.AddText().InsertionPoint(titleX, titleY).Append(title)
                .TextStyle.Color(Conversion.RGBToHEX(this.titleColor))
                .Size(this.fontSize).Return().AddToLayer(chartBuilder.LayerName).Build();

        }


    }
}
