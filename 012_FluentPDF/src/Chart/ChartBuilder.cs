/*
 * Collects a chart's settings through fluent calls and then draws the chart onto a canvas in the
 * PDF. Settings are size, axes, point, function and max/min graphs, title, legend, peak lines,
 * position and layer, and each call returns this same instance under a different interface. Build
 * calls NewCanvas, which works in a fixed order: it computes axis data and draws the graph-area
 * rectangle, which also creates ChartCanvas. It then sets axis limits from the graphs' peak
 * points, recomputes and draws the axes, draws each graph with its optional-content layers, and
 * adds the legend, title and peak toggle button. After the canvas is built, an Excel export button
 * is placed at the legend's top-left and the page cursor moves below the chart. A dirty flag,
 * recalculateCanvas, lets NewCanvas return the cached canvas when nothing relevant has changed.
 */
using FluentPDF.Action.Excel.Excel;
using FluentPDF.Canvas;
using FluentPDF.Chart.Axis;
using FluentPDF.Chart.Canvas;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.ExtensionMethods;
using FluentPDF.File;
using FluentPDF.Languages;
using FluentPDF.Layer.Membership;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Style;
using iText.Kernel.Colors;
using MoreLinq;
using System;
using System.Linq;
using IRelativeTo = FluentPDF.Common.Placement.IRelativeTo<FluentPDF.Chart.IUserChartBuilder>;

namespace FluentPDF.Chart {
    /// <summary>
    /// Implements both the chart interface and the Excel export box interface, so a fluent chain
    /// can move between chart settings and export settings on one object.
    /// </summary>
    internal sealed class ChartBuilder : IChartBuilder, IBoxExcelExport<IUserChartBuilder>
    {
        /// <summary>
        /// Assigned only by the canvas-object constructor and used only by SetBuildReference.
        /// </summary>
        private readonly CanvasObjectBuilder<Canvas.IChartCanvasBuilder> canvasObjectBuilder;

        /// <summary>
        /// Width set through Width(); RectanglePosition reads it to locate the chart's corners.
        /// </summary>
        internal double ChartWidth;
        /// <summary>
        /// Height set through Height(); RectanglePosition uses it to convert a chosen corner into a
        /// top-left anchor.
        /// </summary>
        internal double ChartHeight;

        /// <summary>
        /// Unique id of each chart called.
        /// </summary>
        internal string ChartId = Guid.NewGuid().ToString();

        /// <summary>
        /// Anchor of the chart when it is not placed on a parent canvas. It starts at x 0 and the
        /// current page Y cursor, can be replaced by RelativeToPage or HereAt and shifted by
        /// RectanglePosition, and is read in CreateGraphArea.
        /// </summary>
        private PdfPoint relativePointToPage;
        /// <summary>
        /// Axis builder that NewCanvas drives twice: once to size the graph area and once after the
        /// peak points have moved the axis limits.
        /// </summary>
        internal AxisSelectorBuilder AxisSelectorBuilder;
        internal TitleBuilder TitleBuilder;
        internal ChartLegendBuilder ChartLegendBuilder;
        internal DeviceRgb CanvasColor;
        /// <summary>
        /// Holds GraphBuilders in insertion order, which is also the drawing order and the order in
        /// which max/min membership counters are handed out.
        /// </summary>
        internal Graphs Graphs;
        /// <summary>
        /// Read by CreatePeakGraphs to decide whether the horizontal line and label for the overall
        /// maximum are drawn.
        /// </summary>
        internal bool MaxPeakGraphVisible;
        /// <summary>
        /// Read by CreatePeakGraphs to decide whether the horizontal line and label for the overall
        /// minimum are drawn.
        /// </summary>
        internal bool MinPeakGraphVisible;

        /// <summary>
        /// Parent layer for every layer this chart creates, and the layer of the always-visible
        /// content. It must be set before NewCanvas runs, because every layer and membership reads
        /// it at creation time.
        /// </summary>
        public string LayerName {get; private set;} = "E";

        /// <summary>
        /// Starts as GraphArea and is replaced by SetAlignmentObject.
        /// </summary>
        internal ChartAlignment AlignmentObject = ChartAlignment.GraphArea;

        /// <summary>
        /// Stroke colour of the peak lines and text colour of their value labels, converted to hex
        /// at drawing time.
        /// </summary>
        internal DeviceRgb PeakGraphColor = Conversion.Color(FluentPDF.Enum.Color.Black);

        /// <summary>
        /// Layer that shows the peak values. It is created visible in CreateButtonLayers, and the
        /// toggle button switches it together with OffPeakPointLayerId.
        /// </summary>
        internal string PeakPointLayerId {get;} = Guid.NewGuid().ToString();
        /// <summary>
        /// Counterpart of PeakPointLayerId. It is created hidden in view and holds the crossed-eye
        /// icon and the dimming rectangle, so those appear only after the button is clicked.
        /// </summary>
        internal string OffPeakPointLayerId {get;} = Guid.NewGuid().ToString();

        /// <summary>
        /// The six max/min layer ids below are created only when a max/min graph exists. Max-on,
        /// min-off and abs-max-off are built visible, while max-off, min-on and abs-max-on are
        /// built with HideInView.
        /// </summary>
        internal string MaxGraphOnLayerId {get; } = Guid.NewGuid().ToString();
        internal string MaxGraphOffLayerId = Guid.NewGuid().ToString();
        internal string MinGraphOnLayerId = Guid.NewGuid().ToString();
        internal string MinGraphOffLayerId = Guid.NewGuid().ToString();
        internal string AbsMaxGraphOnLayerId = Guid.NewGuid().ToString();
        internal string AbsMaxGraphOffLayerId = Guid.NewGuid().ToString();

        /// <summary>
        /// Point size of the toggle button's label; the button's icon size and hit-rectangle width
        /// are derived from the text measured at this size.
        /// </summary>
        private double fontSize = 8;

        internal double OuterContentMargin = 5;

        /// <summary>
        /// Dirty flag checked by NewCanvas. It starts true so the first call always builds, and it
        /// is set by size, axis, graph, title, legend, peak-visibility calls and by InsertionPoint.
        /// BackgroundColor, Color, RelativeToPage, HereAt, the alignment setters and AddToLayer
        /// leave it unchanged.
        /// </summary>
        private bool recalculateCanvas = true;

        /// <summary>
        /// Where to insert this chart builder object.
        /// </summary>
        internal FluentPDF.Enum.HorizontalAlignment SetHorizontalAlignment = FluentPDF.Enum.HorizontalAlignment.Left;

        /// <summary>
        /// Where to insert this chart builder object.
        /// </summary>
        internal FluentPDF.Enum.VerticalAlignment SetVerticalAlignment = FluentPDF.Enum.VerticalAlignment.Bottom;

        /// <summary>
        /// Supplies the translated label text for the peak toggle button.
        /// </summary>
        private readonly FileInformationTranslation fileInformationTranslation;
        public ExcelTableExport<IUserChartBuilder> ExcelExport { get; set; }

        public IPdfBuilder PdfBuilder { get; }

        /// <summary>
        /// Parent canvas, assigned only by the canvas-object constructor. CreateGraphArea reuses
        /// its LayerService when IsOnCanvas is set, so both canvases share one set of layers.
        /// </summary>
        public CanvasBuilder Canvas { get; }


        /// <summary>
        /// Constructor for inserting chart onto existing PDF builder.
        /// </summary>
        internal ChartBuilder(IPdfBuilder pdfBuilder)
        {
            // The sub-builders created below receive this instance, so they can call back into the
            // chart they configure.
            PdfBuilder = pdfBuilder;
            Graphs = new Graphs();
            // The default position is the left edge at the current vertical cursor, so a chart
            // built without a position call lands where the page content currently ends.
            relativePointToPage = new PdfPoint(0, pdfBuilder.Get.YCursorPositionPage());

            AxisSelectorBuilder = new AxisSelectorBuilder(pdfBuilder, this);
            TitleBuilder = new TitleBuilder(this);
            ChartLegendBuilder = new ChartLegendBuilder(pdfBuilder, this);

            fileInformationTranslation = new FileInformationTranslation(pdfBuilder);

            // The export builder is bound to this instance, so its fluent calls return to the
            // chart builder.
            ExcelExport = new ExcelTableExport<IUserChartBuilder>(this);
        }

        /// <summary>
        /// Runs the PDF-builder constructor first, then attaches the parent canvas and its object
        /// builder.
        /// </summary>
        public ChartBuilder(CanvasObject canvasObject, CanvasObjectBuilder<Canvas.IChartCanvasBuilder> canvasObjectBuilder) : this(canvasObject.PdfBuilder)
        {
            this.canvasObjectBuilder = canvasObjectBuilder;
            Canvas = canvasObject.CanvasBuilder;

            // Replaces the export builder created by the chained constructor with a new one bound
            // to the same instance.
            ExcelExport = new ExcelTableExport<IUserChartBuilder>(this);
        }

        /// <summary>
        /// Gets the selectorbuilder current axis.
        /// </summary>
        public IAxisSelectorBuilder Axis()
        {
            // Axis settings change the graph-area size and scaling, so the canvas must be rebuilt.
            recalculateCanvas = true;
            return AxisSelectorBuilder;
        }

        /// <summary>
        /// Set the width of the whole chart object.
        /// </summary>
        public IHeightBuilder<IUserChartBuilder> Width(double x)
        {
            // Returns the height interface, so a fluent chain must give a height right after the
            // width.
            recalculateCanvas = true;
            ChartWidth = x;
            return this;
        }
        /// <summary>
        /// Set the height of the whole chart object.
        /// </summary>
        public IUserChartBuilder Height(double y)
        {
            recalculateCanvas = true;
            ChartHeight = y;
            return this;
        }

        /// <summary>
        /// Adding a new set of points as a scatter plot graph.
        /// </summary>
        public IPointBuilder AddPointGraph()
        {
            // Each Add*Graph call appends a new GraphBuilder to Graphs before its type is set, and
            // returns it under the interface for that graph type. NewCanvas later switches on
            // GraphType to decide how it is drawn.
            recalculateCanvas = true;
            var newGraph = new GraphBuilder(PdfBuilder, this);
            Graphs.GraphBuilders.Add(newGraph);
            newGraph.GraphType = GraphTypeEnum.PointGraph;
            return newGraph;
        }

        /// <summary>
        /// Adding a new set of points based on a <see cref="FunctionBuilder"/>
        /// </summary>
        public IFunctionBuilder AddFunctionGraph()
        {
            recalculateCanvas = true;
            var newGraph = new GraphBuilder(PdfBuilder, this);
            Graphs.GraphBuilders.Add(newGraph);
            newGraph.GraphType = GraphTypeEnum.FunctionGraph;
            return newGraph;
        }

        /// <summary>
        /// Creates a Max/Min graph that goes from some X point to the next and displays the maximum and minimum y values.
        /// </summary>
        public IMaxMinBuilder AddMaxMinGraph()
        {
            recalculateCanvas = true;
            var newGraph = new GraphBuilder(PdfBuilder, this);
            Graphs.GraphBuilders.Add(newGraph);
            newGraph.GraphType = GraphTypeEnum.MaxMinGraph;
            return newGraph;
        }

        /// <summary>
        /// Gets the selectorbuilder current title.
        /// </summary>
        public ITitleBuilder Title(string text)
        {
            recalculateCanvas = true;
            // The text goes to TitleBuilder.Append; TitleBuilder.Create in NewCanvas draws it.
            TitleBuilder.Append(text);

            return TitleBuilder;
        }

        /// <summary>
        /// Gets the legend builder.
        /// </summary>
        public IChartLegendBuilder Legend()
        {
            recalculateCanvas = true;
            // Turns the legend on; nothing in this class turns it off again.
            ChartLegendBuilder.ShowLegend = true;

            return ChartLegendBuilder;
        }

        /// <summary>
        /// Sets a background colour of the chart background rectangle.
        /// </summary>
        public IUserChartBuilder BackgroundColor(FluentPDF.Enum.Color color)
        {
            // Fill colour of the graph-area rectangle drawn in CreateGraphArea. This call does not
            // mark the canvas for recalculation.
            CanvasColor = Conversion.Color(color);
            return this;
        }

        /// <summary>
        /// Sets whether to show both the min and max peak graphs.
        /// </summary>
        public IColorBuilder<IUserChartBuilder> ShowPeakGraphs(bool show)
        {
            // Sets both peak flags to the same value; ShowMaxPeakGraph and ShowMinPeakGraph set
            // them one at a time.
            recalculateCanvas = true;
            MaxPeakGraphVisible = show;
            MinPeakGraphVisible = show;
            return this;
        }

        /// <summary>
        /// Sets a color for all peak values and their labels.
        /// </summary>
        public IUserChartBuilder Color(FluentPDF.Enum.Color color)
        {
            PeakGraphColor = Conversion.Color(color);
            return this;
        }

        /// <summary>
        /// Sets a color for all peak values and their labels.
        /// </summary>
        public IUserChartBuilder Color(string hexColor)
        {
            // Same as the enum overload, but parses a hex colour string through
            // Conversion.HEXToRGB.
            PeakGraphColor = Conversion.HEXToRGB(hexColor);
            return this;
        }

        /// <summary>
        /// Gets the builder for the excel methods.
        /// </summary>
        public IExcelTableExport<IUserChartBuilder> AddExcelExport()
        {
            // Returns the export builder held by this chart; Build later fills it and places its
            // button.
            return ExcelExport;
        }

        /// <summary>
        /// Retrieves a list of the graphs of all graph builders present.
        /// </summary>
        /// <returns></returns>
        public Graphs GetGraphs()
        {
            // Returns the live collection, so changes made to it affect the next canvas build.
            return Graphs;
        }

        /// <summary>
        /// Determines whether the graph of the maximum peak values should be visible or not
        /// </summary>
        public IColorBuilder<IUserChartBuilder> ShowMaxPeakGraph(bool show)
        {
            recalculateCanvas = true;
            MaxPeakGraphVisible = show;
            return this;
        }

        /// <summary>
        /// Determines whether the graph of the minimum peak values should be visible or not
        /// </summary>
        public IColorBuilder<IUserChartBuilder> ShowMinPeakGraph(bool show)
        {
            recalculateCanvas = true;
            MinPeakGraphVisible = show;
            return this;
        }
        /// <summary>
        /// Specify the position of this chart.
        /// </summary>
        public IRelativeToPage<IRelativeTo, IUserChartBuilder> SetGraphPosition() {
            // Returns this instance under the positioning interface, to begin a position chain.
            return this;
        }

        /// <summary>
        /// Sets the position of this chart relative to the bottom left corner of the page in mm
        /// </summary>
        public IRelativeTo RelativeToPage(double x, double y) {
            // Replaces the anchor outright. The returned interface lets LeftBottom, LeftTop or
            // LeftCenter follow to say which corner of the chart the point refers to.
            relativePointToPage = new PdfPoint(x, y);

            return this;
        }

        /// <summary>
        /// Specifies the position of this chart by only setting the x-value on this page. Y pos will remain unchanged.
        /// </summary>
        public IUserChartBuilder HereAt(double x) {
            // Keeps the current page Y cursor and takes only the horizontal position from the
            // caller.
            relativePointToPage = new PdfPoint(x, PdfBuilder.Get.YCursorPositionPage());
            return this;
        }

        /// <summary>
        /// Sets the position of this chart relative to its bottom left corner (RelativeToPage is the same without specifying the relative position which is the left bottom corner)
        /// </summary>
        public IUserChartBuilder LeftBottom()
        {
            // LeftBottom, LeftTop and LeftCenter all delegate to RectanglePosition, each with a
            // different corner of the chart box.
            return RectanglePosition(LocationRectangle.LeftBottom);
        }

        /// <summary>
        /// Sets the position of this chart relative to its top left corner
        /// </summary>
        public IUserChartBuilder LeftTop()
        {
            return RectanglePosition(LocationRectangle.LeftTop);
        }

        /// <summary>
        /// Sets the position of this chart relative to its left center
        /// </summary>
        public IUserChartBuilder LeftCenter()
        {
            return RectanglePosition(LocationRectangle.LeftMiddle);
        }

        /// <summary>
        /// Internal logic to change the insert position
        /// </summary>
        public IUserChartBuilder RectanglePosition(LocationRectangle rectangle)
        {
            // The corner is found on a box the size of the chart, so Width and Height must be set
            // before this call.
            var rectBox = new BoundingBox2D(new PdfPoint(0,0), new PdfPoint(ChartWidth, ChartHeight));
            // Subtracting the height measures the chosen corner from the top-left. For a 100 by 60
            // chart, LeftBottom at (0,0) becomes (0,-60), and subtracting that raises the anchor
            // by 60. LeftTop at (0,60) becomes (0,0) and leaves the anchor as it was, which
            // matches the LeftTop() placement used in CreateGraphArea.
            var pointRelative = rectBox.GetLocationAt(rectangle).Subtract(0, ChartHeight);
            relativePointToPage.Subtract(pointRelative);

            return this;
        }

        /// <summary>
        /// Sets an object to allow for alignment with the chart canvas.
        /// </summary>
        public IUserChartBuilder SetAlignmentObject(ChartAlignment alignment)
        {
            AlignmentObject = alignment;
            return this;
        }

        /// <summary>
        /// Sets a reference name for this object to align with.
        /// </summary>
        public IUserChartBuilder SetBuildReference(string referenceName)
        {
            // Forwards the reference name to the parent canvas object builder.
            canvasObjectBuilder.SetBuildReference(referenceName);
            return this;
        }

        /// <summary>
        /// Sets the chart canvas horizontal alignment.
        /// </summary>
        public IUserChartBuilder HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment horizontalAlignment)
        {
            // Stored for the parent canvas; this call does not mark the chart for recalculation.
            SetHorizontalAlignment = horizontalAlignment;
            return this;
        }

        /// <summary>
        /// Sets the chart canvas vertical alignment.
        /// </summary>
        public IUserChartBuilder VerticalAlignment(FluentPDF.Enum.VerticalAlignment verticalAlignment)
        {
            // Stored for the parent canvas; this call does not mark the chart for recalculation.
            SetVerticalAlignment = verticalAlignment;
            return this;
        }

        /// <summary>
        /// Returns the number of columns of the graph
        /// </summary>
        /// <returns>number of  columns</returns>
        public int ColumnSize()
        {
            // Counts columns through Graphs.Columns.
            return Graphs.Columns();
        }

        /// <summary>
        /// Returns the calculated width of the chart
        /// </summary>
        /// <returns>width in mm</returns>
        public double GetWidth()
        {
            // Reports the legend builder's width, not ChartWidth, converted with
            // Conversion.PointToMillimeter.
            return ChartLegendBuilder.Width * Conversion.PointToMillimeter;
        }

        /// <summary>
        /// Sets the layer for the inserted chart.
        /// </summary>
        public IUserChartBuilder AddToLayer(string layer)
        {
            // Replaces the parent layer name used by every layer created in NewCanvas, so it must
            // be called before Build.
            LayerName = layer;
            return this;
        }

        public IUserChartBuilder GetBuilder()
        {
            return this;
        }

        /// <summary>
        /// Order matters: the canvas must exist and be built before the export button can read
        /// object positions from it, and before its size can move the cursor.
        /// </summary>
        public IPdfBuilder Build()
        {
            NewCanvas().Build();
            ExcelExportButton();

            // The cursor moves down by the canvas height. For example, a cursor at 200 with a
            // canvas 80 tall ends at 120, and x is reset to 0.
            var newYCursor = PdfBuilder.Get.YCursorPositionPage() - ChartCanvas.GetCurrentCanvasSize(true).Y;
            PdfBuilder.Set.CursorPositionPage(0, newYCursor);

            return PdfBuilder;
        }

        /// <summary>
        /// Fills the export table from all graphs, with the x-axis label as its heading. The export
        /// button is then placed at the top-left of the object referenced as "ChartLegend",
        /// converted from canvas to page coordinates.
        /// </summary>
        private void ExcelExportButton() {
            ExcelExport.SetExcelValue(Graphs.ExcelArray(AxisSelectorBuilder.XAxis.label.GetText()));
            var legendTop = new BoundingBox2D(ChartCanvas.GetObjectPosition("ChartLegend")).GetLocationAt(LocationRectangle.LeftTop).Scale(Conversion.PointToMillimeter);
            var legendTopAbsolute = ChartCanvas.GetCurrentPageLocationOfPointOnCanvas(legendTop.X, legendTop.Y).Scale(Conversion.PointToMillimeter);
            ExcelExport.Build(legendTopAbsolute);
        }

        /// <summary>
        /// Sets up the chart canvas size and position.
        /// </summary>
        public ICanvasBuilderFacade NewCanvas()
        {
            // Reuses the canvas from the previous pass while nothing has marked the chart dirty.
            if (!recalculateCanvas) {
                return ChartCanvas;
            }

            // This first pass gives CreateGraphArea the marker counts, distances and scaling it
            // needs to size the rectangle.
            AxisSelectorBuilder.CalculateAxisData();

            // CreateGraphArea assigns ChartCanvas, so every step below that uses ChartCanvas must
            // come after this line.
            var graphOutLine = CreateGraphArea();

            // Peak points must exist before the axis limits below read MinPeakPoint and
            // MaxPeakPoint.
            Graphs.GraphBuilders.ForEach(x => x.CalculatePeakPoints());

            CreateButtonLayers();
            
            // Feeds the membership names of max/min graphs. It rises twice per graph and is never
            // reset, so the first max/min graph uses 1, 2 and 3 and a second one uses 3, 4 and 5.
            var counter = 1;

            // The lowest minimum peak across all graphs becomes the y-axis minimum; with minima of
            // -3 and 2 the axis starts at -3. With no graphs added, First throws
            // InvalidOperationException.
            var outerMostYValue = Graphs.GraphBuilders.OrderBy(x => x.MinPeakPoint.Y).First().MinPeakPoint.Y;
            AxisSelectorBuilder.YAxis.SetMinimumValue(outerMostYValue);

            // The highest maximum peak across all graphs becomes the y-axis maximum.
            var outerMostY2Value = Graphs.GraphBuilders.OrderByDescending(x => x.MaxPeakPoint.Y).First().MaxPeakPoint.Y;
            AxisSelectorBuilder.YAxis.SetMaximumValue(outerMostY2Value);

            // Only point graphs narrow the x range, to their smallest and largest x. Function and
            // max/min graphs keep the x range already configured. A point graph with no points
            // makes the inner Min or Max throw.
            if (Graphs.GraphBuilders.Any(x => x.GraphType == GraphTypeEnum.PointGraph))
            {
                var outerMostXValue = Graphs.GraphBuilders.Where(x => x.GraphType == GraphTypeEnum.PointGraph).Min(x => x.GraphPoints.Min(y => y.GetX()));
                AxisSelectorBuilder.XAxis.SetMinimumValue(outerMostXValue);

                var outerMostX2Value = Graphs.GraphBuilders.Where(x => x.GraphType == GraphTypeEnum.PointGraph).Max(x => x.GraphPoints.Max(y => y.GetX()));
                AxisSelectorBuilder.XAxis.SetMaximumValue(outerMostX2Value);
            }

            // Recomputes the axes with the limits set above and draws them. The graph-area
            // rectangle keeps the size from the first pass.
            AxisSelectorBuilder.CalculateAxisData();
            AxisSelectorBuilder.CreateAxes();

            // One id is shared by the peak leaders of every graph in this pass.
            var minMaxId = Guid.NewGuid().ToString();
            foreach (var graph in Graphs.GraphBuilders)
            {
                switch (graph.GraphType)
                {
                    case GraphTypeEnum.PointGraph:
                        // Point graphs are sorted by x before drawing, replacing the graph's point
                        // list.
                        graph.GraphPoints = graph.GraphPoints.OrderBy(x => x.GetX()).ToList();
                        
                        graph.CreatePointGraph($"{graph.LayerId}");

                        graph.CreatePeakLeaders($"{graph.LayerId}-PeakLayers", minMaxId, graphOutLine);
                        break;
                    case GraphTypeEnum.FunctionGraph:
                        graph.CreateFunctionGraph($"{graph.LayerId}");

                        graph.CreatePeakLeaders($"{graph.LayerId}-PeakLayers", minMaxId, graphOutLine);
                        break;
                    case GraphTypeEnum.MaxMinGraph:
                        // A max/min graph gets three memberships, tying its content to the max-on,
                        // min-on and abs-max-on layers respectively.
                        graph.CreateAbsMaxMinGraphs(counter, graphOutLine);

                        CreateLayerMemberships(graph, counter, MaxGraphOnLayerId);
                        counter++;

                        CreateLayerMemberships(graph, counter, MinGraphOnLayerId);
                        counter++;

                        CreateLayerMemberships(graph, counter, AbsMaxGraphOnLayerId);
                        break;
                    default:
                        break;
                }

                // Called inside the loop, so it runs once per graph, and each run picks the
                // overall extremes across all graphs.
                CreatePeakGraphs();
            }

            // The legend is created before the toggle button because the button and its label are
            // placed relative to the "ChartLegend" build reference.
            ChartLegendBuilder.Create();

            TitleBuilder.Create();

            AddPeakValueToggleButton();

            // Cleared only at the end, so an exception above leaves the chart marked for
            // rebuilding.
            recalculateCanvas = false;
            return ChartCanvas;
        }

        /// <summary>
        /// Builds an AllOn membership named from the graph layer id and the counter, so the content
        /// shows only while LayerName, the graph's layer and any given extra layer are all on. It
        /// then creates the graph's on layer and hidden off layer under LayerName, plus a peak
        /// membership. The peak membership always lists PeakPointLayerId and the extra id, even
        /// when that id is empty.
        /// </summary>
        private void CreateLayerMemberships(GraphBuilder graph, int counter, string absMaxMinLayerId = "") {
            var layerMembership = ChartCanvas.Layer.AddLayerMembership()
                .Name($"{graph.LayerId}-{counter}")
                .AllOn()
                .AddLayer(LayerName).AddLayer(graph.LayerId.ToString());
            // The optional layer is added to this first membership only when a non-empty id is
            // passed.
            if (absMaxMinLayerId != "") { layerMembership.AddLayer(absMaxMinLayerId); }
            layerMembership.Build();

            ChartCanvas.Layer.Name(graph.LayerId.ToString())
                .AddAsChildToLayerWithName(LayerName)
                .HideInLayers()
                .Build();
            
            ChartCanvas.Layer.Name(graph.OffLayerId.ToString())
                .AddAsChildToLayerWithName(LayerName)
                .HideInLayers()
                .HideInView()
                .Build();

            ChartCanvas.Layer.AddLayerMembership()
                .Name($"{graph.LayerId}-{counter}-PeakLayers")
                .AllOn()
                .AddLayer(LayerName).AddLayer(graph.LayerId.ToString()).AddLayer(PeakPointLayerId).AddLayer(absMaxMinLayerId)
                .Build();
        }

        /// <summary>
        /// Returns early unless at least one function, point or max/min graph in the axis builder's
        /// lists shows a minimum or maximum peak.
        /// </summary>
        private void AddPeakValueToggleButton() {
            if (!AxisSelectorBuilder.FunctionGraphs.Any(x => x.ShowMinPeak || x.ShowMaxPeak) && !AxisSelectorBuilder.PointGraphs.Any(x => x.ShowMinPeak || x.ShowMaxPeak) && !AxisSelectorBuilder.MaxMinGraphs.Any(x => x.ShowMinPeak || x.ShowMaxPeak)) { return; }

            var text = fileInformationTranslation.GetMaximumValues();
            var stringSize = Conversion.GetTextSize(text, (float) fontSize).Scale(1 / Conversion.PointToMillimeter);
            // The icon is sized to the label's text height, so icon and text line up as a single
            // row.
            var buttonSize = stringSize.GetY();

            // The open-eye icon sits on the always-visible chart layer. The crossed-eye icon below
            // shares the same position on OffPeakPointLayerId, which starts hidden, so the crossed
            // eye is drawn only while that layer is on.
            ChartCanvas.AddContent()
                .InsertionPoint().RelativeToBuildReference("ChartLegend").Offset(2, -5)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .AddToLayer(LayerName)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .Add(PdfBuilder.Add.Images().FontAwesomeRegular().EyeRegular().Color(FluentPDF.Enum.Color.Black).Size(buttonSize*Conversion.PointToMillimeter).Build()).Build();

            ChartCanvas.AddContent()
                .InsertionPoint().RelativeToBuildReference("ChartLegend").Offset(2, -5)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .AddToLayer(OffPeakPointLayerId)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .Add(PdfBuilder.Add.Images().FontAwesomeRegular().EyeSlashRegular().Color(FluentPDF.Enum.Color.Black).Size(buttonSize * Conversion.PointToMillimeter).Build()).Build();
                    

            // The rectangle spans icon, a 2-unit gap and the text. It is 70% opaque white on the
            // off layer, so it dims the button while the peak values are switched off.
            ChartCanvas.AddShape()
                .MoveTo()
                    .RelativeToLast()
                    .RectanglePosition(LocationRectangle.LeftBottom)
                .LineTo()
                    .RelativeToLast()
                    .RectanglePosition(LocationRectangle.LeftTop)
                .LineTo()
                    .RelativeToLast()
                    .Offset(buttonSize + 2 + stringSize.X, 0)
                        .RectanglePosition(LocationRectangle.LeftTop)
                .LineTo()
                    .RelativeToLast()
                    .Offset(buttonSize + 2 + stringSize.X, 0)
                        .RectanglePosition(LocationRectangle.LeftBottom)
                .Close()
            .Set().Fill(FluentPDF.Enum.Color.White).Opacity(0.7).AddToLayer(OffPeakPointLayerId).SetZIndex(1).Build();

            // The same outline with no fill sits on the always-visible layer and carries the click
            // action. Setting the OCG state toggles the peak and off-peak layers together, so one
            // click swaps which of them is shown.
            ChartCanvas.AddShape()
                .MoveTo()
                    .RelativeToLast()
                    .RectanglePosition(LocationRectangle.LeftBottom)
                .LineTo()
                    .RelativeToLast()
                    .RectanglePosition(LocationRectangle.LeftTop)
                .LineTo()
                    .RelativeToLast()
                    .Offset(buttonSize + 2 + stringSize.X, 0)
                        .RectanglePosition(LocationRectangle.LeftTop)
                .LineTo()
                    .RelativeToLast()
                    .Offset(buttonSize + 2 + stringSize.X, 0)
                        .RectanglePosition(LocationRectangle.LeftBottom)
                .Action.SetOcgState().AddToggleLayers(OffPeakPointLayerId).AddToggleLayers(PeakPointLayerId).Build()
            .Set().Fill(FluentPDF.Enum.Color.None).AddToLayer(LayerName).SetZIndex(1).Build();

            // Text created last for overlapping priority reasons
            ChartCanvas.AddText()
                .InsertionPoint()
                    .RelativeToBuildReference("ChartLegend").Offset(2+buttonSize+2, -5)
                    .RectanglePosition(LocationRectangle.LeftBottom)
                    .Append(text)
                .AddToLayer(LayerName)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextStyle.Color(FluentPDF.Enum.Color.Black)
                    .Size(fontSize)
                    .Return().Build();                   
        }

        /// <summary>
        /// Creates the individual layers for the max and min graphs if needed.
        /// </summary>
        private void CreateButtonLayers() {
            // The toggle layers are created only when some graph shows a peak. The shown layer is
            // built visible and the off layer hidden in view, so the button starts in the shown
            // state.
            if (Graphs.GraphBuilders.Any(x => x.ShowMinPeak || x.ShowMaxPeak))
            {
                ChartCanvas.Layer.Name(PeakPointLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .Build();

                ChartCanvas.Layer.Name(OffPeakPointLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .HideInView()
                    .Build();
            }

            // The six max/min layers are created only when at least one max/min graph exists; the
            // graphs' memberships refer to them by id.
            if (Graphs.GraphBuilders.Any(x => x.GraphType == GraphTypeEnum.MaxMinGraph))
            {
                ChartCanvas.Layer.Name(MaxGraphOnLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .Build();

                ChartCanvas.Layer.Name(MaxGraphOffLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .HideInView()
                    .Build();

                ChartCanvas.Layer.Name(MinGraphOnLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .HideInView()
                    .Build();

                ChartCanvas.Layer.Name(MinGraphOffLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .Build();

                ChartCanvas.Layer.Name(AbsMaxGraphOnLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .HideInView()
                    .Build();

                ChartCanvas.Layer.Name(AbsMaxGraphOffLayerId)
                    .AddAsChildToLayerWithName(LayerName)
                    .HideInLayers()
                    .Build();
            }
        }

        /// <summary>
        /// Creates the peak value graphs and corresponding labels if desired.
        /// </summary>
        private void CreatePeakGraphs()
        {
            // The graph with the lowest minimum peak is chosen. The peak line is drawn only when
            // that point lies within both axes' marker ranges and RoundToDecisive(3) of its y is
            // not zero.
            if (MinPeakGraphVisible)
            {
                var minPeakPoint = Graphs.GraphBuilders.OrderBy(x => x.MinPeakPoint.Y).First().MinPeakPoint;
                // The return also skips the maximum check below, so a missing minimum point
                // suppresses both peak lines.
                if (minPeakPoint == null) { return; }

                if (minPeakPoint.GetY() >= AxisSelectorBuilder.YAxis.MinMarkerValue && minPeakPoint.GetY() <= AxisSelectorBuilder.YAxis.MaxMarkerValue && minPeakPoint.GetX() <= AxisSelectorBuilder.XAxis.MaxMarkerValue 
                    && minPeakPoint.GetX() >= AxisSelectorBuilder.XAxis.MinMarkerValue && minPeakPoint.GetY().RoundToDecisive(3) != 0) {
                    CreatePeakGraph(minPeakPoint);
                }
            }

            if (MaxPeakGraphVisible)
            {
                // Mirrors the minimum case: the highest maximum peak across all graphs, drawn only
                // when inside both marker ranges and when RoundToDecisive(3) of its y is not zero.
                var maxPeakPoint = Graphs.GraphBuilders.OrderByDescending(x => x.MaxPeakPoint.Y).First().MaxPeakPoint;
                if (maxPeakPoint == null) { return; }

                if (maxPeakPoint.GetY() <= AxisSelectorBuilder.YAxis.MaxMarkerValue && maxPeakPoint.GetY() >= AxisSelectorBuilder.YAxis.MinMarkerValue && maxPeakPoint.GetX() <= AxisSelectorBuilder.XAxis.MaxMarkerValue 
                    && maxPeakPoint.GetX() >= AxisSelectorBuilder.XAxis.MinMarkerValue && maxPeakPoint.GetY().RoundToDecisive(3) != 0)
                {
                    CreatePeakGraph(maxPeakPoint);
                }
            }
        }

        /// <summary>
        /// Creates a peak graph line and its label with the given point for the peak value.
        /// </summary>
        private void CreatePeakGraph(PdfPoint peakPoint)
        {
            // The y axis's marker length moves the line's start and its label away from the axis.
            var xMarkerLength = AxisSelectorBuilder.YAxis.MarkerLength;

            // The line runs from the y axis at the peak's height to the peak itself, both
            // converted into graph coordinates.
            var point = ScalePointToGraph(new PdfPoint(0, peakPoint.Y));
            var scaledPoint = ScalePointToGraph(peakPoint.DeepCopy());

            // With mirrored y labels the start moves right by one marker length; otherwise, when
            // the x axis is mirrored, it moves left.
            if (AxisSelectorBuilder.YAxis.MirrorMarkerLabels())
            {
                point.Add(xMarkerLength, 0);
            }
            else if (AxisSelectorBuilder.XAxis.MirrorAxis)
            {
                point.Subtract(xMarkerLength, 0);
            }

            // Offsets are taken from the graph-area rectangle's build reference, so the line
            // follows wherever the canvas places that rectangle.
            ChartCanvas.AddShape()
            .MoveTo()
                .RelativeToBuildReference(GetGraphAreaReference()).Offset(point.GetX(), point.GetY()).RectanglePosition(LocationRectangle.LeftBottom)
            .LineTo()
                .RelativeToBuildReference(GetGraphAreaReference()).Offset(scaledPoint.GetX(), scaledPoint.GetY()).RectanglePosition(LocationRectangle.LeftBottom)
            .Set().AddToLayer(LayerName)
            .Stroke(Conversion.RGBToHEX(PeakGraphColor)).LineWidth(0.5);

            // The label shows the same rounded value that CreatePeakGraphs tested against zero.
            var peakValue = peakPoint.GetY().RoundToDecisive(3);

            var stringBuilder = new TextStringBuilder<IUserChartBuilder>(this, PdfBuilder);
            stringBuilder.Append(peakValue);

            // The label is measured in the y axis's font size, so the value matches the axis's own
            // marker labels.
            var stringSize = Conversion.GetTextSize(stringBuilder.GetText(), AxisSelectorBuilder.YAxis.FontSize).Scale(1/Conversion.PointToMillimeter);

            var alignment = FluentPDF.Enum.HorizontalAlignment.Right;

            // With mirrored labels the text starts to the right and is left-aligned. Otherwise it
            // moves half a marker length left and is right-aligned, so it ends just before the
            // axis.
            if (AxisSelectorBuilder.YAxis.MirrorMarkerLabels())
            {
                point.Add(stringSize.Y - xMarkerLength/2, 0);
                alignment = FluentPDF.Enum.HorizontalAlignment.Left;
            }
            else
            {
                point.Subtract(xMarkerLength/2, 0);
            }

            ChartCanvas.AddText()
                .InsertionPoint()
                    .RelativeToBuildReference(GetGraphAreaReference()).Offset(point.GetX(), point.GetY()).RectanglePosition(LocationRectangle.LeftBottom)
                    .Append(peakValue)
                .TextStyle.Size(AxisSelectorBuilder.YAxis.FontSize).Color(Conversion.RGBToHEX(PeakGraphColor))
                .Return().AddToLayer(LayerName).TextAlignment(alignment).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
            .Build();
        }

        /// <summary>
        /// Creates the outer most rectangle for the whole graph area.
        /// </summary>
        private BoundingBox2D CreateGraphArea()
        {
            // Creates ChartCanvas and draws the filled rectangle that sets the graph's extent,
            // returning that extent as the outline passed to the peak leaders.
            double minX, maxX, minY, maxY;

            // A chart on a parent canvas is anchored at InsertionPoint and shares the parent's
            // layer service; otherwise it is anchored at relativePointToPage. Both are placed by
            // their top-left corner.
            if (IsOnCanvas) {
                var newCanvasBuilder = new CanvasBuilder(PdfBuilder) {LayerService = Canvas.LayerService };
                ChartCanvas = newCanvasBuilder.CanvasLocation.RelativeToPage(InsertionPoint.X, InsertionPoint.Y).LeftTop();
            }
            else {
                ChartCanvas = new CanvasBuilder(PdfBuilder).CanvasLocation.RelativeToPage(relativePointToPage.GetX(), relativePointToPage.GetY()).LeftTop();
            }

            var xAx = AxisSelectorBuilder.XAxis;
            var yAx = AxisSelectorBuilder.YAxis;

            // Axis length is divisions times marker distance; for example, 5 divisions of 20 give
            // 100.
            var xValueLength = xAx.MarkerDivisions * xAx.MarkerDistance;
            var yValueLength = yAx.MarkerDivisions * yAx.MarkerDistance;

            // The start is the minimum marker value times the scaling factor, and the extent runs
            // the other way when the axis is mirrored. For example, a mirrored x axis with minimum
            // 2, factor 10 and length 100 gives minX -20 and maxX -120.
            minX = xAx.MinMarkerValue * xAx.AxisScalingFactor * (xAx.MirrorAxis ? -1 : 1);
            maxX = minX + xValueLength * (xAx.MirrorAxis ? -1 : 1);

            minY = yAx.MinMarkerValue * yAx.AxisScalingFactor * (yAx.MirrorAxis ? -1 : 1);
            maxY = minY + yValueLength * (yAx.MirrorAxis ? -1 : 1);

            // The fill is tagged with the graph-area reference, so peak lines and labels can be
            // positioned relative to this rectangle.
            ChartCanvas.AddShape()
            .MoveTo(minX, minY)
                .LineTo(minX, maxY)
                .LineTo(maxX, maxY)
                .LineTo(maxX, minY)
            .Close()
            .Set()
            .Fill(Conversion.RGBToHEX(CanvasColor)).SetBuildReference(GetGraphAreaReference()).AddToLayer(LayerName)
            .Build();

            return new BoundingBox2D(new PdfPoint(minX, minY), new PdfPoint(maxX, maxY));
        }


        /// <summary>
        /// Scales a point from normal PDF space to the graph internal coordinate system.
        /// </summary>
        /// <param name="pdfPoint"></param>
        /// <returns></returns>
        public PdfPoint ScalePointToGraph(PdfPoint pdfPoint)
        {
            // The point is adjusted for axis mirroring, multiplied component-wise by the axis
            // scaling and shifted by the axis intersection point. Without mirroring, scaling (2,3)
            // and origin (10,5) turn (4,1) into (18,8). Copies are made before each step, so the
            // caller's point is not modified.
            var zeroPoint = AxisSelectorBuilder.GetAxisIntersectionPoint();
            var axisScaling = AxisSelectorBuilder.AxisScaling();

            return AxisSelectorBuilder.AdjustPointToAxisMirroring(pdfPoint.DeepCopy()).DeepCopy().ScaleByPoint(axisScaling).Add(zeroPoint);
        }

        /// <summary>
        /// Prefixed with the chart's unique id, so several charts on one canvas do not share a
        /// graph-area reference.
        /// </summary>
        public string GetGraphAreaReference() {
            return ChartId + "GraphArea";
        }

        /// <summary>
        /// Location where to insert this object.
        /// When this canvas wants to use the same layer service as the parent canvas, set it first.
        /// </summary>
        internal PdfPoint InsertionPoint
        {
            // Read by CreateGraphArea only when IsOnCanvas is set.
            get => insertionPoint;
            set {
                // A new insertion point marks the chart dirty, so the next NewCanvas rebuilds it
                // at the new place.
                recalculateCanvas = true;
                insertionPoint = value;
            }
        }

        /// <summary>
        /// Null until the first NewCanvas call, which assigns it in CreateGraphArea; the layer,
        /// shape, text and export-button code all draw on or read from it.
        /// </summary>
        internal ICanvasBuilderFacade ChartCanvas;
        /// <summary>
        /// Chooses whether CreateGraphArea anchors the canvas at InsertionPoint with the parent's
        /// layer service or at relativePointToPage.
        /// </summary>
        internal bool IsOnCanvas;
        private PdfPoint insertionPoint;

        /// <summary>
        /// Explicit interface implementation that returns the runtime type of this instance.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
