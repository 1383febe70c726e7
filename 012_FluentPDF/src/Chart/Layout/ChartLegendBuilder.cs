/*
 * Builds the clickable legend box for a chart. The fluent setters only store visibility, corner,
 * inside/outside placement, text colour and font size. Create does all the drawing and must run
 * after the chart's graphs, axes and graph area exist. It measures the labels and sizes the box.
 * It then places the box around the graph area centre and draws one row per named graph: show/hide
 * icons, a line sample, a label and an invisible rectangle that toggles the graph's layers. If any
 * graph is a MaxMinGraph, CreateMaxMinButton then adds three mutually exclusive Max/Min/Absolute
 * max buttons that reuse the measurements stored by Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Chart.Graph;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Kernel.Colors;
using Path = System.IO.Path;

namespace FluentPDF.Chart.Layout
{



    /// <summary>
    /// Legend builder.
    /// </summary>
    internal sealed class ChartLegendBuilder : IChartLegendBuilder, IBoundaryPlacement<IChartLegendBuilder>, IFontStyleBuilder<IChartLegendBuilder>
    {
        /// <summary>
        /// Margin around a legend.
        /// </summary>
        internal const double Margin = 2; //mm

        /// <summary>
        /// Length of visible line marker iin legen for a curve.
        /// </summary>
        public const double LineLength = 6; //mm

        /// <summary>
        /// Space between lines
        /// </summary>
        private const double LineSpace = 1.4; //em

        /// <summary>
        /// Largest label width and height, set by Create and read again by CreateMaxMinButton, so
        /// the buttons rely on Create having run first.
        /// </summary>
        private FluentPDF.Common.PdfPoint maxTextSize;

        /// <summary>
        /// Icon edge length, equal to the tallest label height so each icon fills exactly one row.
        /// </summary>
        private double iconSize;

        /// <summary>
        /// Legend location.
        /// </summary>
        internal LocationRectangle LegendLocation;

        /// <summary>
        /// Width of legend.
        /// </summary>
        internal double Width;

        /// <summary>
        /// Height of legend.
        /// </summary>
        internal double Height;

        /// <summary>
        /// True if the legend is to be placed inside the graph boundary.
        /// </summary>
        internal bool IsInsideGraphBoundary;

        /// <summary>
        /// True if the legend is to be shown at all.
        /// </summary>
        internal bool ShowLegend;

        /// <summary>
        /// Colour of the legend border.
        /// </summary>
        private readonly DeviceRgb borderColor = Conversion.Color(FluentPDF.Enum.Color.LightGray);
        

        /// <summary>
        /// FlunetPDF object.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Parent builder; supplies the graphs, axis lengths, canvas, layer names and max/min layer
        /// ids, and is returned by Build to continue the chain.
        /// </summary>
        private readonly ChartBuilder chartBuilder;


        public ChartLegendBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {

            this.pdfBuilder = pdfBuilder;

            this.chartBuilder = chartBuilder;

        }


        /// <summary>
        /// Sets the location of the legend box.
        /// </summary>
        /// <returns>Pafcement method for legend box.</returns>
        public IBoundaryPlacement<IChartLegendBuilder> Location()
        {
            // Returns the same instance seen through the placement interface, so the fluent chain
            // keeps writing to this builder.
            return this;
        }

        /// <summary>
        /// Sets the style of the legend text.
        /// </summary>
        /// <returns>Style of legend text.</returns>
        public IFontStyleBuilder<IChartLegendBuilder> FontStyle()
        {
            // Same instance behind the font-style interface; Color and FontSize calls land on the
            // fields below.
            return this;
        }

        /// <summary>
        /// Sets if the legend should be shown.
        /// </summary>
        /// <param name="show">If the legend should be shown.</param>
        /// <returns>Legend builder.</returns>
        public IChartLegendBuilder IsVisible(bool show)
        {
            // Create returns immediately unless this was set to true, since the field starts
            // false.
            this.ShowLegend = show;

            return this;
        }

        /// <summary>
        /// Places the legend inside graph in one of the four corners of the graph.
        /// </summary>
        /// <param name="location">Corner of the graph for placement.</param>
        /// <returns>Legend builder.</returns>
        public IChartLegendBuilder InsideGraphBoundary(LocationRectangle location)
        {
            // Inside placement makes Create pull the box inward by the chart's OuterContentMargin.
            this.IsInsideGraphBoundary = true;
            // Only the names of this value matter: Create looks for "Top", "Bottom", "Left" and
            // "Right" in its text.
            this.LegendLocation = location;

            return this;
        }

        /// <summary>
        /// Places the legend outside graph in one of the four corners of the graph.
        /// </summary>
        /// <param name="location">Corner of the graph for placement.</param>
        /// <returns>Legend builder.</returns>
        public IChartLegendBuilder OutsideGraphBoundary(LocationRectangle location)
        {
            // Outside placement adds no vertical margin; only Left/Right locations get pushed past
            // the graph by 2 * OuterContentMargin + Width.
            this.IsInsideGraphBoundary = false;
            this.LegendLocation = location;

            return this;
        }

        /// <summary>
        /// Returns the chart builder.
        /// </summary>
        /// <returns>Chart builder.</returns>
        public IUserChartBuilder Build()
        {
            // Hands back the parent chart builder so the user's chain continues there.
            return this.chartBuilder;
        }

        /// <summary>
        /// Colour of the text.
        /// </summary>
        private DeviceRgb textColor = Conversion.Color(FluentPDF.Enum.Color.Black);

        /// <summary>
        /// Font size of the text.
        /// </summary>
        private double fontSize = 8.0f;



        /// <summary>
        /// Font colour for legend text.
        /// </summary>
        /// <param name="color">Colour of font.</param>
        /// <returns>Legend builder.</returns>
        public IChartLegendBuilder Color(FluentPDF.Enum.Color color)
        {
            // Stored as RGB and converted back to hex each time a label or button text is drawn.
            textColor = Conversion.Color(color);

            return this;
        }

        /// <summary>
        /// Font colour for legend text.
        /// </summary>
        /// <param name="hexColor">Color of font (in hexadecimal format such as #FF0000).</param>
        /// <returns>Legend builder.</returns>
        public IChartLegendBuilder Color(string hexColor)
        {
            // Parsed once here; an invalid hex string fails at this call, not at drawing time.
            textColor = Conversion.HEXToRGB(hexColor);

            return this;
        }

        /// <summary>
        /// Font size for legend text.
        /// </summary>
        /// <param name="fontSize">Font size.</param>
        /// <returns>Legend builder.</returns>
        public IChartLegendBuilder FontSize(double fontSize)
        {
            // Used both to measure labels (cast to float) and as the drawn text size, so
            // measurement and drawing stay consistent.
            this.fontSize = fontSize;

            return this;
        }

        /// <summary>
        /// Font size for legend text.
        /// </summary>
        /// <param name="fontSize">Font size.</param>
        /// <returns>Legend builder.</returns>
        public IChartLegendBuilder FontSize(FluentPDF.Enum.FontSize fontSize)
        {
            // Mapped to a numeric size immediately; later calls overwrite earlier ones.
            this.fontSize = Conversion.FontSize(fontSize);

            return this;
        }


        /// <summary>
        /// Creates the legend.
        /// </summary>
        public void Create()
        {
            // Nothing is drawn and no sizes are computed when the legend is hidden.
            if (!ShowLegend)
            {
                return;
            }


            // Graphs with an empty name get no row; the remaining order is the order of the rows.
            List<GraphBuilder> graphs = chartBuilder.Graphs.GraphBuilders.Where(x => x.Name.GetText() != "").ToList();
            // Four extra rows of height are reserved when a max/min graph exists; this value feeds
            // only the Height formula.
            int maxMinCount = graphs.Any(x => x.GraphType == Chart.Graph.Enum.GraphTypeEnum.MaxMinGraph) ? 4 : 0;


            // No named graphs means no box, even if a max/min graph would otherwise add buttons.
            if (!graphs.Any())
            {
                return;
            }


            // Axis lengths are used as the graph area's width and height for centring the box.
            double graphWidth = chartBuilder.AxisSelectorBuilder.XAxis.AxisLength;
            double graphHeight = chartBuilder.AxisSelectorBuilder.YAxis.AxisLength;

            // These strings are only measured, never drawn; "Absolute max" is added so the width
            // also fits that button's label.
            List<string> legendIcons = graphs.Select(x => x.Name.GetText()).ToList();

            // Same MaxMinGraph test as above; it decides whether the button label joins the
            // measurement.
            if (graphs.Any(x => x.GraphType == Chart.Graph.Enum.GraphTypeEnum.MaxMinGraph))
            {
                legendIcons.Add("Absolute max");
            }

            // Each label's size at the current font size; width in X, height in Y.
            List<PdfPoint> textSizes = legendIcons.Select(x => Conversion.GetTextSize(x, (float)fontSize)).ToList();

            // The per-axis maxima may come from different labels. Dividing by PointToMillimeter
            // puts them in the units used with Margin and LineLength.
            this.maxTextSize = new PdfPoint(textSizes.Max(x => x.GetX()), textSizes.Max(x => x.GetY())).Scale(1/Conversion.PointToMillimeter);

            // Example: a tallest label of 3 gives 3 by 3 icons.
            this.iconSize = this.maxTextSize.GetY();

            //Set size of legend.
            Width = 4 * Margin + iconSize + LineLength + this.maxTextSize.GetX();
            // Rows of text height h are separated by gaps of h * (LineSpace - 1). Example: two
            // graphs, h = 3, no max/min: 2*2 + 2*3 + 1*3*0.4 = 11.2. With Width, text 20 wide
            // gives 8 + 3 + 6 + 20 = 37.
            Height = 2 * Margin + (graphs.Count + maxMinCount) * this.maxTextSize.GetY() +
                (graphs.Count + maxMinCount - 1) * this.maxTextSize.GetY() * (LineSpace - 1);

            // Stays zero for outside placement, so the box edge sits flush with the graph edge
            // before any outward shift.
            double outerMargin = 0;
            if (this.IsInsideGraphBoundary)
            {
                outerMargin = chartBuilder.OuterContentMargin;
            }

            // Offset from the graph area reference to the legend centre; (0, 0) keeps it centred,
            // which is the result for a Center location.
            PdfPoint legendPosition = new PdfPoint(0, 0);
            // Despite its name this holds the horizontal shift that puts the box edge on the
            // graph's side edge. Example: graph width 100, Width 37 gives 50 - 18.5 = 31.5.
            PdfPoint legendVerticalCentering = new PdfPoint(graphWidth / 2 - this.Width / 2, 0);
            // Vertical shift that puts the box's top or bottom edge on the graph's edge.
            PdfPoint legendHorizontalCentering = new PdfPoint(0, graphHeight / 2 - this.Height / 2);

            // Locations such as RightTop match two tests, so vertical and horizontal shifts
            // combine; "Middle" and "Center" names add no shift on that axis.
            if (this.LegendLocation.ToString().Contains("Top"))
            {
                legendPosition.Add(legendHorizontalCentering).Subtract(0, outerMargin);
            }

            // Mirrors the Top case downward, with the inside margin pushing back up.
            if (this.LegendLocation.ToString().Contains("Bottom"))
            {
                legendPosition.Subtract(legendHorizontalCentering).Add(0, outerMargin);
            }

            // Inside: 31.5 to the left, then back by the margin. Outside: a further shift of 2 *
            // OuterContentMargin + Width moves the box fully beyond the left side.
            if (this.LegendLocation.ToString().Contains("Left"))
            {
                legendPosition.Subtract(legendVerticalCentering).Add(outerMargin, 0);

                if (!this.IsInsideGraphBoundary)
                {
                    legendPosition.Subtract(new PdfPoint(2 * chartBuilder.OuterContentMargin + Width, 0));
                }
            }

            // Mirror of the Left case toward the right side.
            if (this.LegendLocation.ToString().Contains("Right"))
            {
                legendPosition.Add(legendVerticalCentering).Subtract(outerMargin, 0);

                if (!this.IsInsideGraphBoundary)
                {
                    // Example: margin 5, Width 37, graph width 100: 31.5 + 47 = 78.5 from the
                    // centre.
                    legendPosition.Add(new PdfPoint(2 * chartBuilder.OuterContentMargin + Width, 0));
                }
            }


            //Create Start point for legend actions.
            chartBuilder.ChartCanvas.AddShape().MoveTo().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                .Offset(legendPosition.X, legendPosition.Y).RectanglePosition(LocationRectangle.Center).SetBuildReference("LegendStart")
                .Set().Stroke(Enum.Color.None).Build();


            //Legend border.
            double relativeToLegendCenterX = 0;

            // Draws the white border box centred on LegendStart, from -Width/2 to +Width/2 and
            // -Height/2 to +Height/2, at z-index 20. It is registered as "ChartLegend", and the
            // first row's icons are offset from this reference.
            chartBuilder.ChartCanvas.AddShape().MoveTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX - Width/2, -Height/2).RectanglePosition(LocationRectangle.RightTop)
                .LineTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX - Width / 2, Height/2).RectanglePosition(LocationRectangle.RightTop)
                .LineTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX + Width / 2, Height / 2).RectanglePosition(LocationRectangle.RightTop)
                .LineTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX + Width / 2, -Height / 2).RectanglePosition(LocationRectangle.RightTop)
                .Close()
                .Set().Fill(FluentPDF.Enum.Color.White).Opacity(1.0).SetZIndex(20)
                .Stroke(Conversion.RGBToHEX(this.borderColor))
                .LineWidth(0.5).AddToLayer(chartBuilder.LayerName).SetBuildReference("ChartLegend").Build();



            //Graph icons.
            double relativeToCenterY = 0.0f;

            // Per row: an eye icon on the graph's on layer and an eye-slash icon at the same spot
            // on its off layer. Then a line sample in the graph's style at half its width, the
            // label, and a transparent full-width rectangle whose action toggles both layers, so
            // the icon shown follows the graph's visibility.
            foreach (GraphBuilder graph in graphs)
            {
                // Called before LayerId and OffLayerId are read for the icons and the toggle
                // action.
                graph.CreateLayers();

                // Colour, line style, opacity, width and label of the row come from this object,
                // not from the measured graph name.
                GraphLegendData legendStyle = graph.LegendData;

                //Show legend.
                chartBuilder.ChartCanvas.AddContent().InsertionPoint().RelativeToBuildReference("ChartLegend")
                    .Offset(relativeToLegendCenterX + Margin, -Margin + relativeToCenterY)
                    .RectanglePosition(LocationRectangle.LeftTop).AddToLayer(graph.LayerId.ToString())
                    .VerticalAlignment(VerticalAlignment.Top).SetZIndex(20)
                    .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeRegular().Color(FluentPDF.Enum.Color.Black)
                        .Size(iconSize * Conversion.PointToMillimeter).Build()).Build();

                //Hide legend.
                chartBuilder.ChartCanvas.AddContent().InsertionPoint().RelativeToLast().RectanglePosition(LocationRectangle.LeftTop).AddToLayer(graph.OffLayerId.ToString())
                    .VerticalAlignment(VerticalAlignment.Top).SetZIndex(20)
                    .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeSlashRegular().Color(FluentPDF.Enum.Color.Black)
                        .Size(iconSize * Conversion.PointToMillimeter).Build()).Build();


                //Create line.
                chartBuilder.ChartCanvas.AddShape().MoveTo().RelativeToLast().Offset(Margin, 0).RectanglePosition(LocationRectangle.RightMiddle)
                    .LineTo().RelativeToLast().Offset(LineLength + Margin, 0).RectanglePosition(LocationRectangle.RightMiddle)
                    .Close()
                    .Set()
                    .Stroke(Conversion.RGBToHEX(legendStyle.Color))
                    .LineStyle(legendStyle.LineStyle)
                    .Opacity(legendStyle.Opacity)
                    .LineWidth(legendStyle.LineWidth / 2)
                    .AddToLayer(chartBuilder.LayerName)
                    .SetZIndex(20)
                    .Build();




                //Add text.
                chartBuilder.ChartCanvas.AddText().InsertionPoint().RelativeToLast().Offset(Margin, 0).RectanglePosition(LocationRectangle.RightMiddle)
                    .Append(legendStyle.Label.GetText()).VerticalAlignment(VerticalAlignment.Middle)
                    .TextStyle.Color(FluentPDF.Common.Conversion.RGBToHEX(this.textColor))
                    .Size(this.fontSize).Return().AddToLayer(chartBuilder.LayerName).SetZIndex(20).Build();


                //Create the on/off toggle.
                chartBuilder.ChartCanvas.AddShape().MoveTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX - Width/2, relativeToCenterY + Height/2 - Margin).RectanglePosition(LocationRectangle.LeftTop)
                    .LineTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX - Width / 2, - maxTextSize.GetY() + relativeToCenterY + Height / 2 - Margin).RectanglePosition(LocationRectangle.LeftTop)
                    .LineTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX + Width / 2, -maxTextSize.GetY() + relativeToCenterY + Height / 2 - Margin).RectanglePosition(LocationRectangle.LeftTop)
                    .LineTo().RelativeToBuildReference("LegendStart").Offset(relativeToLegendCenterX + Width / 2, relativeToCenterY + Height / 2 - Margin).RectanglePosition(LocationRectangle.LeftTop)
                    .Close().Action.SetOcgState().AddToggleLayers(new List<string>() { graph.OffLayerId.ToString(), graph.LayerId.ToString() })
                    .Build().Set().Opacity(0).AddToLayer(chartBuilder.LayerName).SetZIndex(20).Build();



                // Moves the next row down by one row plus its gap. Example: h = 3 gives 4.2,
                // matching the spacing in the Height formula.
                relativeToCenterY += -maxTextSize.GetY() * LineSpace;
            }


            //Create Max/Min/AbsMax buttons.
            if (graphs.Any(x => x.GraphType == Chart.Graph.Enum.GraphTypeEnum.MaxMinGraph))
            {
                // Each button turns its own on layer on and the other two buttons' on layers off,
                // and does the reverse for the off layers. Only one of Max, Min and Absolute max
                // can be checked at a time.
                CreateMaxMinButton("Max", this.chartBuilder.MaxGraphOnLayerId,
                    this.chartBuilder.MaxGraphOffLayerId, new List<string>(){this.chartBuilder.MinGraphOnLayerId,
                    this.chartBuilder.AbsMaxGraphOnLayerId }, new List<string>(){
                    this.chartBuilder.MinGraphOffLayerId,
                    this.chartBuilder.AbsMaxGraphOffLayerId});

                // Same pattern with Min as the active choice.
                CreateMaxMinButton("Min", this.chartBuilder.MinGraphOnLayerId,
                    this.chartBuilder.MinGraphOffLayerId, new List<string>()
                    {
                        this.chartBuilder.MaxGraphOnLayerId,
                        this.chartBuilder.AbsMaxGraphOnLayerId
                    }, new List<string>(){ this.chartBuilder.MaxGraphOffLayerId,
                    this.chartBuilder.AbsMaxGraphOffLayerId });

                // Same pattern with Absolute max as the active choice.
                CreateMaxMinButton("Absolute max", this.chartBuilder.AbsMaxGraphOnLayerId, this.chartBuilder.AbsMaxGraphOffLayerId, new List<string>()
                {
                    this.chartBuilder.MaxGraphOnLayerId,
                    this.chartBuilder.MinGraphOnLayerId
                }, new List<string>(){ this.chartBuilder.MaxGraphOffLayerId, this.chartBuilder.MinGraphOffLayerId});
            }
            
        }


        /// <summary>
        /// Creates a on/off button for a type of graph (Max, Min, AbsMax).
        /// </summary>
        /// <param name="buttonText">Text on the button.</param>
        /// <param name="onLayerId">Id of the on layer.</param>
        /// <param name="offLayerId">Id of the off layer.</param>
        /// <param name="offLayerIds">Toggled layers when turning this graph on.</param>
        /// <param name="onLayerIds">Toggled layers when turning this graph off.</param>
        private void CreateMaxMinButton(string buttonText, string onLayerId, string offLayerId, List<string> offLayerIds, List<string> onLayerIds)
        {
            // The passed lists are changed in place, so each call needs freshly built lists, as
            // Create provides.
            offLayerIds.Add(offLayerId);
            onLayerIds.Add(onLayerId);

            // A fresh GUID gives each button a unique reference, so its toggle rectangle anchors
            // to its own checked icon.
            string LegendIconReference = Guid.NewGuid().ToString();
            //Set max on.
            chartBuilder.ChartCanvas.AddContent().InsertionPoint().RelativeToLast().Offset(Margin, -Margin / 2)
                .RectanglePosition(LocationRectangle.LeftBottom).AddToLayer(onLayerId)
                .VerticalAlignment(VerticalAlignment.Top).SetZIndex(21).SetBuildReference(LegendIconReference)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().CheckSquareRegular().Color(FluentPDF.Enum.Color.Black)
                    .Size(iconSize * Conversion.PointToMillimeter).Build()).Build();

            // An unstroked move-to at the checked icon's left-bottom corner, so the unchecked icon
            // that follows through RelativeToLast with zero offset lands at that same point.
            chartBuilder.ChartCanvas.AddShape().MoveTo().RelativeToLast().RectanglePosition(LocationRectangle.LeftBottom)
                .Set().Stroke(FluentPDF.Enum.Color.None).Build();

            //Set max off.
            chartBuilder.ChartCanvas.AddContent().InsertionPoint().RelativeToLast()
                .Offset(0, 0)
                .RectanglePosition(LocationRectangle.LeftBottom).AddToLayer(offLayerId)
                .VerticalAlignment(VerticalAlignment.Bottom).SetZIndex(21)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().SquareRegular().Color(FluentPDF.Enum.Color.Black)
                    .Size(iconSize * Conversion.PointToMillimeter).Build()).Build();

            // The label starts one icon width plus Margin to the right of the icons.
            chartBuilder.ChartCanvas.AddText().InsertionPoint().RelativeToLast().Offset(iconSize + Margin, 0)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .Append(buttonText).AddToLayer(chartBuilder.LayerName).SetZIndex(21).TextStyle.Color(Conversion.RGBToHEX(this.textColor)).Size(this.fontSize).Return().Build();

            // Hit area relative to the checked icon: from -Margin to Width - Margin across and
            // from -Margin/2 to text height + Margin/2 up. Example: Width 37, h 3 gives 37 by 5.
            var togglePath = chartBuilder.ChartCanvas.AddShape().MoveTo().RelativeToBuildReference(LegendIconReference).Offset(-Margin, -Margin / 2)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .LineTo().RelativeToBuildReference(LegendIconReference).Offset(-Margin, this.maxTextSize.Y + Margin / 2)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .LineTo().RelativeToBuildReference(LegendIconReference).Offset(Width - Margin, this.maxTextSize.Y + Margin / 2)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .LineTo().RelativeToBuildReference(LegendIconReference).Offset(Width - Margin, - Margin / 2).RectanglePosition(LocationRectangle.LeftBottom)
                .Close();

            // When clicked, sets the listed layers on and off in a single action, instead of
            // flipping each one.
            togglePath.Action.SetOcgState().AddOnLayers(onLayerIds).AddOffLayers(offLayerIds);

            // Z-index 21 keeps the buttons above the legend box and rows at 20.
            togglePath.Set().SetZIndex(21).AddToLayer(chartBuilder.LayerName).Build();

        }
    }
}
