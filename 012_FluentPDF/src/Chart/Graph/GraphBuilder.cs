/*
 * Holds one chart series (a list of points, a function, or groups of max, min and absolute-max
 * points) together with its style, and draws it onto the chart canvas. Fluent setters fill private
 * fields. Build copies the style into LegendData and returns the owning chart builder. At draw
 * time the methods read the chart builder's axis ranges, bounding box and canvas. Points are
 * clipped to the axis box and scaled with ScalePointToGraph into offsets from the graph-area
 * reference. A function is split into x sectors that stay inside the Y axis range, and each sector
 * is drawn as Bezier curves converted from second-order splines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Canvas.Shape.Path.Curve;
using FluentPDF.Canvas.Shape.Path.Symbol;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.EqualityComparer;
using FluentPDF.Enum;
using FluentPDF.ExtensionMethods;
using FluentPDF.File;
using FluentPDF.Mathematical;
using FluentPDF.Mathematical.Converter;
using FluentPDF.Mathematical.Spline;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using iText.Kernel.Colors;


namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Every setter returns this object typed as the next interface of the fluent chain, so one
    /// instance plays all of these builder roles.
    /// </summary>
    internal sealed class GraphBuilder: IBuilder<IUserChartBuilder>, ILineStyleBuilder<IGraphBuilder>, ILineWidthBuilder<IGraphBuilder>, IGraphColorBuilder<IGraphBuilder>, IOpacityBuilder<IGraphBuilder>, ISizeBuilder<IGraphBuilder>, ILabelBuilder<IGraphBuilder>, IIsVisible<IGraphBuilder>, IGraphPointBuilder, IGraphStyle, IGraphBuilder, IFunctionBuilder, IMaxMinGraphBuilder
    {
        private LineStyle lineStyle = FluentPDF.Enum.LineStyle.Solid;
        private PointStyle pointStyle = FluentPDF.Enum.PointStyle.Circle;
        private double lineWidth = 1;
        private double symbolSize = 5;
        /// <summary>
        /// Series colour, black unless changed; it strokes lines, symbols and curves, and it also
        /// colours peak leaders when UseGraphColor is on.
        /// </summary>
        private DeviceRgb color = FluentPDF.Common.Conversion.Color(FluentPDF.Enum.Color.Black);
        private double opacity = 1;
        /// <summary>
        /// Set only through PointStyle, whose filled argument defaults to true; without that call
        /// it stays false.
        /// </summary>
        private bool symbolFilled;
        /// <summary>
        /// Stays unassigned unless Build runs with symbolFilled set, in which case Build copies the
        /// series colour into it; CreateScatterPlot passes it to RGBToHEX as the symbol fill.
        /// </summary>
        private DeviceRgb symbolFillColor;
        /// <summary>
        /// Selects the branch in CalculatePeakPoints, LeftLowerCorner and RightTopCorner; nothing
        /// in this class assigns it.
        /// </summary>
        internal GraphTypeEnum GraphType;

        /// <summary>
        /// Text builder whose return target is this instance, so chains started by Label come back
        /// to the graph builder; Build hands the same object to the legend as its label.
        /// </summary>
        internal readonly TextStringBuilder<IGraphPointBuilder> Name;

        /// <summary>
        /// Each instance gets fresh GUIDs; their string forms are the layer names that CreateLayers
        /// registers and that the point drawing methods build their target layer names from.
        /// </summary>
        internal Guid LayerId { get; } = Guid.NewGuid();
        internal Guid OffLayerId { get; } = Guid.NewGuid();
        /// <summary>
        /// Raw data coordinates, unscaled; CreateAbsMaxMinGraphs replaces this list with each
        /// group's point lists while drawing.
        /// </summary>
        internal List<PdfPoint> GraphPoints = new List<PdfPoint>();
        /// <summary>
        /// Groups added through AddGraphGroup; LeftLowerCorner, RightTopCorner and
        /// CreateAbsMaxMinGraphs read them.
        /// </summary>
        internal List<GraphGroup> GraphGroups = new List<GraphGroup>();


        private bool leaderColorEqualGraphColor;

        /// <summary>
        /// Both toggles are read only by CreatePointGraph; turning both off draws nothing for a
        /// point series.
        /// </summary>
        private bool showPoints = true;
        private bool showLines = true;

        private readonly ChartBuilder chartBuilder;

        /// <summary>
        /// The pdf builder
        /// </summary>
        public IPdfBuilder PdfBuilder { get; }
        /// <summary>
        /// Set by AddFunction; invoked by CreateFunctionGraph, FindXIntervals, IsInsideFunction and
        /// the function branch of CalculatePeakPoints.
        /// </summary>
        internal Func<double, double> GraphFunction;

        internal bool ShowMaxPeak;
        internal bool ShowMinPeak;

        /// <summary>
        /// Set by IsVisible; nothing in this class reads it.
        /// </summary>
        internal bool Visible = true;


        /// <summary>
        /// Filled by CalculatePeakPoints; CreatePeakLeaders falls back to these two when it gets no
        /// explicit points.
        /// </summary>
        internal PdfPoint MaxPeakPoint;
        internal PdfPoint MinPeakPoint;
        internal GraphLegendData LegendData;

        public GraphBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            PdfBuilder = pdfBuilder;
            this.chartBuilder = chartBuilder;
            // Name receives this as its parent, which is why it must be created here rather than
            // as a field initializer.
            Name = new TextStringBuilder<IGraphPointBuilder>(this, pdfBuilder);
        }


        public IGraphBuilder LineStyle(LineStyle inputLineStyle)
        {
            this.lineStyle = inputLineStyle;
            return this;
        }

        /// <summary>
        /// The filled flag only takes effect when Build copies the series colour into the symbol
        /// fill colour.
        /// </summary>
        public IGraphBuilder PointStyle(PointStyle pointStyle, bool filled = true)
        {
            this.pointStyle = pointStyle;
            this.symbolFilled = filled;
            return this;
        }

        public IGraphBuilder LineWidth(double lineWidth)
        {
            this.lineWidth = lineWidth;
            return this;
        }

        public IGraphBuilder LineWidthMillimeter(double lineWidth)
        {
            // Scales the argument by Conversion.PointToMillimeter and stores it in the same field
            // that LineWidth sets, so the last call of either wins.
            this.lineWidth = lineWidth * Conversion.PointToMillimeter;
            return this;
        }


        public IGraphBuilder Color(FluentPDF.Enum.Color color)
        {
            this.color = FluentPDF.Common.Conversion.Color(color);
            return this;
        }

        public IGraphBuilder Color(string hexColor)
        {
            // Parses a hex colour string through Conversion.HEXToRGB; the result replaces any enum
            // colour set earlier.
            this.color = FluentPDF.Common.Conversion.HEXToRGB(hexColor);
            return this;
        }

        public IGraphBuilder Opacity(double opacity)
        {
            // One opacity applies to symbols, the line path, the function path and the legend
            // entry.
            this.opacity = opacity;
            return this;
        }

        public ITextStringBuilder<IGraphBuilder> Label(string text)
        {
            // Appends to the shared Name builder, so repeated calls extend one label instead of
            // replacing it.
            return Name.Append(text);
        }

        public IAppendText<ITextStringBuilder<IGraphBuilder>> Label()
        {
            return Name;
        }

        public IGraphPointBuilder AddPointSeries(IEnumerable<PdfPoint> points)
        {
            // Appends in the order given; CreateLinePlot joins points in list order without
            // sorting, so the caller's order decides the shape of the line.
            this.GraphPoints.AddRange(points);
            return this;
        }

        public IGraphPointBuilder AddPoint(double x, double y)
        {
            this.GraphPoints.Add(new PdfPoint(x, y));
            return this;
        }

        public IGraphPointBuilder AddPoint(PdfPoint point)
        {
            this.GraphPoints.Add(point);
            return this;
        }

        public IGraphBuilder AddFunction(Func<double, double> function)
        {
            // Replaces any earlier function; a series holds only one.
            this.GraphFunction = function;
            return this;
        }

        public IMaxMinGroupBuilder<IPointSeriesBuilder> AddGraphGroup()
        {
            // The group keeps a reference to this builder and is returned so the group chain can
            // be filled; it is drawn later by CreateAbsMaxMinGraphs.
            GraphGroup graphGroup = new GraphGroup(this);
            this.GraphGroups.Add(graphGroup);
            return graphGroup;
        }

        public IGraphPointBuilder ShowLines(bool showLines)
        {
            this.showLines = showLines;
            return this;
        }

        public IGraphPointBuilder ShowPoints(bool showPoints)
        {
            this.showPoints = showPoints;
            return this;
        }

        public IPeakLeaderColor<IGraphBuilder> ShowPeaksLeader(bool show)
        {
            // Sets both flags at once; the two single-flag variants below change only their own
            // flag.
            ShowMaxPeak = show;
            ShowMinPeak = show;
            return this;
        }

        public IPeakLeaderColor<IGraphBuilder> ShowMaxPeakLeader(bool show)
        {
            ShowMaxPeak = show;
            return this;
        }

        public IPeakLeaderColor<IGraphBuilder> ShowMinPeakLeader(bool show)
        {
            ShowMinPeak = show;
            return this;
        }

        public IGraphBuilder IsVisible(bool visible)
        {
            Visible = visible;
            return this;
        }


        public IUserChartBuilder Build()
        {
            // Fill colour is captured from the current colour here, so a colour change after Build
            // still reaches the stroke but not the symbol fill.
            if(symbolFilled) symbolFillColor = color;
            // Legend data copies the current style values; Label refers to the same Name builder
            // rather than to a copy of its text.
            LegendData = new GraphLegendData()
            {
                LineStyle = lineStyle,
                LineWidth = lineWidth,
                Color = color,
                Opacity = opacity,
                Label = Name,
            };
            return chartBuilder;
        }


        internal void CreateLayers()
        {
            // Both layers become children of the chart's layer and are hidden from the layer list;
            // the off layer is also hidden in view.
            chartBuilder.ChartCanvas.Layer.Name(LayerId.ToString()).AddAsChildToLayerWithName(chartBuilder.LayerName)
                .HideInLayers().Build();
            chartBuilder.ChartCanvas.Layer.Name(OffLayerId.ToString()).AddAsChildToLayerWithName(chartBuilder.LayerName)
                .HideInLayers().
                HideInView()
                .Build();
            // An optional-content membership with the AllOn policy: content tied to it is visible
            // only when the graph layer, the chart layer and the chart's peak-point layer are all
            // on.
            chartBuilder.ChartCanvas.Layer.AddLayerMembership()
                .Name($"{this.LayerId}-PeakLayers").AllOn()
                .AddLayer(LayerId.ToString())
                .AddLayer(chartBuilder.LayerName)
                .AddLayer(
                    chartBuilder.PeakPointLayerId)
                .Build();
        }

        public void CreatePointGraph(string layerId)
        {
            // Lines are emitted before symbols; each method checks its own data and returns early
            // when there is nothing to draw.
            if(showLines) CreateLinePlot(layerId);
            if(showPoints) CreateScatterPlot(layerId);
        }

        private void CreateScatterPlot(string layerId)
        {
            // Only points inside the axis bounding box get a symbol; the rounding below also uses
            // this filtered list, not GraphPoints.
            List<PdfPoint> pointList = GraphPoints.Where(x => chartBuilder.AxisSelectorBuilder.BoundingBox2D.IsPointInside(x)).ToList();
            if (!pointList.Any()) return;
            // The largest visible x sets how many decimals the tooltip x values keep.
            double maxX = pointList.Select(x => x.GetX()).Max();

            foreach (var point in pointList)
            {
                double x;
                double y;
                // AvoidRoundError
                if (maxX > RoundToDecisive(0.99999999999, 3))
                {
                    x = RoundToDecisive(point.GetX(), 3);
                }
                else
                {
                    // Counts '0' characters in maxX's string form to widen precision for small
                    // values: maxX 0.005 gives "0.005" with three zeros, so 3 + 3 - 1 = 5
                    // decimals.
                    int zeroCounter = maxX.ToString().Count(character => character == '0');
                    x = RoundToDecisive(point.GetX(), 3 + zeroCounter - 1);
                }

                // The y threshold tests the point's own y against 1.0.
                if (point.GetY() > RoundToDecisive(0.99999999999, 3))
                {
                    y = RoundToDecisive(point.GetY(), 3);
                }
                else
                {
                    // The decimal count here is taken from maxX's zeros, exactly as in the x
                    // branch, not from y.
                    int zeroCounter = maxX.ToString().Count(character => character == '0');
                    y = RoundToDecisive(point.GetY(), 3 + zeroCounter - 1);
                }

                // A new symbol shape is created for every visible point.
                ISymbolBuilder<ICenterBuilder<ISizeBuilder<IPathBuilder>>> pathBuilder = chartBuilder.ChartCanvas.AddShape().Symbol();

                // Maps the configured PointStyle to a symbol shape; a value with no case throws
                // before any shape settings are applied.
                switch (pointStyle)
                {
                    case FluentPDF.Enum.PointStyle.Circle:
                        pathBuilder.Circle();
                        break;
                    case FluentPDF.Enum.PointStyle.Diamond:
                        pathBuilder.Diamond();
                        break;
                    case FluentPDF.Enum.PointStyle.Plus:
                        pathBuilder.Plus();
                        break;
                    case FluentPDF.Enum.PointStyle.Square:
                        pathBuilder.Square();
                        break;
                    case FluentPDF.Enum.PointStyle.Star:
                        pathBuilder.Star();
                        break;
                    case FluentPDF.Enum.PointStyle.Triangle:
                        pathBuilder.Triangle();
                        break;
                    case FluentPDF.Enum.PointStyle.TriangleDown:
                        pathBuilder.TriangleDown();
                        break;
                    case FluentPDF.Enum.PointStyle.Cross:
                        pathBuilder.Cross();
                        break;
                    default:
                        throw new Exception("PointStyle is not defined");
                }


                // Data coordinates become offsets from the graph-area reference, measured from its
                // left-bottom corner, like every other point placed in this class.
                PdfPoint transformedPoint = chartBuilder.ScalePointToGraph(point);
                // The symbol's size is symbolSize, its stroke width is fixed at 1, and its tooltip
                // shows the rounded values as "x ; y".
                pathBuilder.Center().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                    .Offset(transformedPoint.GetX(), transformedPoint.GetY())
                    .RectanglePosition(LocationRectangle.LeftBottom).Size(symbolSize).Action
                    .ToolTip($"{x} ; {y}", Fonts.Regular).Set().Fill(FluentPDF.Common.Conversion.RGBToHEX(symbolFillColor))
                    .Stroke(FluentPDF.Common.Conversion.RGBToHEX(color)).LineWidth(1).Opacity(opacity)
                    .AddToLayer(layerId);
            }
        }


        private void CreateLinePlot(string layerId)
        {
            // A zero width or an empty list draws nothing. With a single point the loop never
            // runs, but the empty path is still styled and added.
            if (lineWidth == 0 || !GraphPoints.Any()) return;
            BoundingBox2D graphArea = chartBuilder.AxisSelectorBuilder.BoundingBox2D;

            // Indexes match GraphPoints, so transformedPoints[i] is the scaled form of
            // GraphPoints[i].
            List<PdfPoint> transformedPoints = GraphPoints.Select(x => chartBuilder.ScalePointToGraph(x)).ToList();

            IPathBuilder pathBuilder = chartBuilder.ChartCanvas.AddShape();
            // Tells whether the next inside segment must start a new subpath with MoveTo; it is
            // reset after every clipped segment.
            bool first = true;

            for (int i = 1; i < GraphPoints.Count; i++)
            {
                PdfPoint pointOne = GraphPoints[i - 1];
                PdfPoint pointTwo = GraphPoints[i];

                // Compares copies rounded to 3 decimals, so consecutive points that coincide at
                // that precision add no segment.
                if (pointOne.DeepCopy().Round(3).Equals(pointTwo.DeepCopy().Round(3))) continue;
                // Both points are inside area, no transformation needed
                if (graphArea.IsPointInside(pointOne, 3) && graphArea.IsPointInside(pointTwo, 3))
                {
                    // The first inside segment moves to its start point; later ones only add
                    // LineTo, because the pen already sits at the previous end.
                    if (first)
                    {
                        pathBuilder.MoveTo().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                            .Offset(transformedPoints[i - 1].GetX(), transformedPoints[i - 1].GetY())
                            .RectanglePosition(LocationRectangle.LeftBottom).LineTo()
                            .RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                            .Offset(transformedPoints[i].GetX(),
                                transformedPoints[i].GetY()).RectanglePosition(LocationRectangle.LeftBottom);
                    }
                    else
                    {
                        pathBuilder.LineTo().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                            .Offset(transformedPoints[i].GetX(),
                                transformedPoints[i].GetY()).RectanglePosition(LocationRectangle.LeftBottom);
                    }

                    first = false;
                }
                else
                {
                    // At least one end lies outside the box, so the segment is cut against the box
                    // edges.
                    PdfLineSegment lineSegment = new PdfLineSegment(pointOne, pointTwo);
                    List<PdfPoint> intersectionPoints = graphArea.GetLineIntersectionPoints(lineSegment);
                    // A null result adds nothing, and first keeps its value.
                    if (intersectionPoints != null)
                    {
                        // The first intersection is used when one end lies inside. When both ends
                        // lie outside, the part between the two intersections is drawn.
                        PdfPoint transformedIntersection =
                            chartBuilder.ScalePointToGraph(intersectionPoints.First());

                        // Enters the box: draws from the boundary crossing to the inside end
                        // point.
                        if (!graphArea.IsPointInside(pointOne) && graphArea.IsPointInside(pointTwo))
                        {
                            pathBuilder.MoveTo().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                                .Offset(transformedIntersection.GetX(), transformedIntersection.GetY())
                                .RectanglePosition(LocationRectangle.LeftBottom).LineTo()
                                .RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                                .Offset(transformedPoints[i].GetX(),
                                    transformedPoints[i].GetY()).RectanglePosition(LocationRectangle.LeftBottom);
                        }
                        else if (graphArea.IsPointInside(pointOne) && !graphArea.IsPointInside(pointTwo))
                        {
                            // Leaves the box: draws from the inside start point to the boundary
                            // crossing.
                            pathBuilder.MoveTo().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                                .Offset(transformedPoints[i - 1].GetX(), transformedPoints[i - 1].GetY())
                                .RectanglePosition(LocationRectangle.LeftBottom).LineTo()
                                .RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                                .Offset(transformedIntersection.GetX(),
                                    transformedIntersection.GetY()).RectanglePosition(LocationRectangle.LeftBottom);
                        }
                        else if (!graphArea.IsPointInside(pointOne) && !graphArea.IsPointInside(pointTwo) &&
                                 intersectionPoints.Count > 1)
                        {
                            // Both ends outside but crossing the box: only the chord between the
                            // two intersections is drawn.
                            PdfPoint transformedSecondIntersection =
                                chartBuilder.ScalePointToGraph(intersectionPoints[1]);
                            pathBuilder.MoveTo().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                                .Offset(transformedIntersection.GetX(), transformedIntersection.GetY())
                                .RectanglePosition(LocationRectangle.LeftBottom).LineTo()
                                .RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                                .Offset(transformedSecondIntersection.GetX(),
                                    transformedSecondIntersection.GetY()).RectanglePosition(LocationRectangle.LeftBottom);
                        }

                        // Every clipped piece is its own subpath, so the next fully inside segment
                        // starts again with MoveTo.
                        first = true;
                    }
                }
            }

            // Style is applied once to the whole multi-subpath shape, which is stroked and never
            // filled.
            pathBuilder.Set().Opacity(opacity).LineStyle(lineStyle).LineWidth(lineWidth)
                .Stroke(FluentPDF.Common.Conversion.RGBToHEX(color)).AddToLayer(layerId);
        }


        public void CreateFunctionGraph(string layerId)
        {
            // The axis marker values bound both the sampled x range and the y range that decides
            // which parts of the curve are drawn.
            double xMin = chartBuilder.AxisSelectorBuilder.XAxis.MinMarkerValue;
            double xMax = chartBuilder.AxisSelectorBuilder.XAxis.MaxMarkerValue;
            double yMin = chartBuilder.AxisSelectorBuilder.YAxis.MinMarkerValue;
            double yMax = chartBuilder.AxisSelectorBuilder.YAxis.MaxMarkerValue;

            IPathBuilder pathBuilder = chartBuilder.ChartCanvas.AddShape();

            // Returns sorted x breakpoints that include xMin and xMax, plus the points where the
            // function crosses yMin or yMax.
            List<double> xIntervals = FindXIntervals(GraphFunction, xMin, xMax, yMin, yMax);


            // Each consecutive pair of breakpoints bounds one sector; for n breakpoints there are
            // n - 1 sectors.
            for (int i = 0; i < xIntervals.Count - 1; i++)
            {
                // Only the value at the middle of the sector is tested: with breakpoints 0, 2 and
                // 5, f(1) and f(3.5) decide whether the sectors [0,2] and [2,5] are drawn.
                double median = GraphFunction.Invoke((xIntervals[i] + xIntervals[i + 1]) / 2.0);
                // out of function Y range, we ignore this sector
                if (median < yMin || median > yMax)
                {
                    continue;
                }

                // Split interval to second order splines
                IEnumerable<SplineFunction> secondOrderSplines = new FunctionConverter()
                    .ToSplines(GraphFunction, xIntervals[i], xIntervals[i + 1]);

                // Each drawn sector starts a separate subpath, so a skipped sector leaves a gap
                // instead of a joining line.
                bool first = true;
                // split spline to segmets in order to get right bezier control points
                foreach (SplineFunction spline in secondOrderSplines)
                {
                    // Index 0 is the spline's start, 1 and 2 are its control points and 3 is its
                    // end, all scaled into graph offsets.
                    List<PdfPoint> bezierControlPoints = spline.ConvertToBezierControlPoints()
                        .Select(x => chartBuilder.ScalePointToGraph(x)).ToList();


                    if (first)
                    {
                        pathBuilder.MoveTo().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                            .Offset(bezierControlPoints[0].GetX(), bezierControlPoints[0].GetY())
                            .RectanglePosition(LocationRectangle.LeftBottom);
                        first = false;
                    }


                    // Emits one cubic Bezier curve per spline, continuing from the previous end
                    // point.
                    pathBuilder.CurveTo().Point1().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                        .Offset(bezierControlPoints[1].GetX(), bezierControlPoints[1].GetY())
                        .RectanglePosition(LocationRectangle.LeftBottom).Point2()
                        .RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                        .Offset(bezierControlPoints[2].GetX(), bezierControlPoints[2].GetY())
                        .RectanglePosition(LocationRectangle.LeftBottom).Point3()
                        .RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                        .Offset(bezierControlPoints[3].GetX(),
                            bezierControlPoints[3].GetY()).RectanglePosition(LocationRectangle.LeftBottom);
                }
            }


            // All sectors share a single path, which is styled once and stroked.
            pathBuilder.Set().Opacity(opacity).LineStyle(lineStyle).LineWidth(lineWidth)
                .Stroke(FluentPDF.Common.Conversion.RGBToHEX(color)).AddToLayer(layerId);
        }

        /// <summary>
        /// Each group is drawn three times, as max, min and absolute max points, into the three
        /// layer suffixes counter, counter + 1 and counter + 2 that the chart makes memberships
        /// for; every group uses the same three. GraphPoints is replaced each time and ends as the
        /// last group's absolute max points.
        /// </summary>
        public void CreateAbsMaxMinGraphs(int counter, BoundingBox2D graphArea)
        {
            foreach (GraphGroup graphGroup in GraphGroups)
            {
                // CreatePointGraph and the corner methods read GraphPoints, so the field is
                // switched to the list being drawn.
                GraphPoints = graphGroup.MaxPoints;
                // Registers again a layer with the same LayerId name under the chart's layer
                // before each of the three drawings.
                chartBuilder.ChartCanvas.Layer.Name(LayerId.ToString()).AddAsChildToLayerWithName(chartBuilder.LayerName)
                    .HideInLayers().Build();
                CreatePointGraph($"{LayerId}-{counter}");
                // Leaders mark the highest and lowest y of this list. OrderBy on an empty list
                // makes Last throw InvalidOperationException. Every group shares one no-overlap
                // group per kind.
                CreatePeakLeaders($"{this.LayerId}-{counter}-PeakLayers", $"{LayerId}MaxLayers", graphArea,
                    graphGroup.MaxPoints.OrderBy(x => x.GetY()).Last(),
                    graphGroup.MaxPoints.OrderBy(x => x.GetY()).First());
                counter++;

                GraphPoints = graphGroup.MinPoints;
                chartBuilder.ChartCanvas.Layer.Name(LayerId.ToString()).AddAsChildToLayerWithName(chartBuilder.LayerName)
                    .HideInLayers().Build();
                CreatePointGraph($"{LayerId}-{counter}");
                CreatePeakLeaders($"{this.LayerId}-{counter}-PeakLayers", $"{LayerId}MinLayers", graphArea,
                    graphGroup.MinPoints.OrderBy(x => x.GetY()).Last(),
                    graphGroup.MinPoints.OrderBy(x => x.GetY()).First());
                counter++;

                GraphPoints = graphGroup.AbsoluteMaxPoints;
                chartBuilder.ChartCanvas.Layer.Name(LayerId.ToString()).AddAsChildToLayerWithName(chartBuilder.LayerName)
                    .HideInLayers().Build();
                CreatePointGraph($"{LayerId}-{counter}");
                CreatePeakLeaders($"{this.LayerId}-{counter}-PeakLayers", $"{LayerId}AbsMaxMinLayers", graphArea,
                    graphGroup.AbsoluteMaxPoints.OrderBy(x => x.GetY()).Last(),
                    graphGroup.AbsoluteMaxPoints.OrderBy(x => x.GetY()).First());
                // Two increments and this decrement bring the counter back to its starting value.
                counter -= 2;
            }
        }

        /// <summary>
        /// Samples the x range in nIntervals steps and, within each step, searches for the x values
        /// where the function reaches yMax or yMin; those x values become sector boundaries for
        /// CreateFunctionGraph.
        /// </summary>
        private List<double> FindXIntervals(Func<double, double> function, double xMin, double xMax, double yMin,
            double yMax, int nIntervals=1000)
        {
            // intervals declaration for function
            List<double> intervals = new List<double>() { xMin, xMax };

            // creation of super-fine intervals in X range. With smaller step the function will be more precisely splitted
            List<double> X_range = new List<double>();
            // For xMin 0, xMax 10 and the default 1000 intervals the step is 0.01, giving about
            // 1001 sample points.
            X_range.AddRange(CreateIntervals(xMin, xMax, (xMax - xMin) / nIntervals));

            // epsilon declaration for function
            double epsilon = System.Math.Abs(xMax - xMin) / 10000;
            
            
            for (int i = 0; i < X_range.Count - 1; i++)
            {
                double lowerBound = X_range[i];
                double upperBound = X_range[i + 1];
                double tolerance = new double();
                // Tolerance 1e-12 with 100 iterations is passed to the secant search for both
                // targets.
                tolerance = System.Math.Pow(10, -12);

                // Each subinterval gets two searches, one with yMax and one with yMin as the final
                // argument; the results are treated as x positions.
                double maxIntervalValue = SecantMethod.OriginalSecantMethod(lowerBound, upperBound, function, tolerance, 100, yMax);
                double minIntervalValue = SecantMethod.OriginalSecantMethod(lowerBound, upperBound, function, tolerance, 100, yMin);


                // A candidate is kept only if the function lies outside the Y range just to its
                // left or its right, meaning the curve leaves the visible range there.
                if (!IsInsideFunction(maxIntervalValue - epsilon) ||
                    !IsInsideFunction(maxIntervalValue + epsilon))
                {
                    intervals.Add(maxIntervalValue);
                }

                if (!IsInsideFunction(minIntervalValue - epsilon) || !IsInsideFunction(minIntervalValue + epsilon))
                {
                    intervals.Add(minIntervalValue);
                }
            }


            // Drops candidates outside [xMin, xMax], removes duplicates with a DoubleComparer
            // built from range / 1000, then sorts ascending so neighbours bound sectors.
            intervals = intervals.Where(x => x >= xMin && x <= xMax).Distinct(new DoubleComparer(System.Math.Abs(xMax - xMin) / 1000)).OrderBy(x => x).ToList();

            return intervals;
        }

        /// <summary>
        /// True when f(x) lies within the Y axis marker range; both ends are inclusive.
        /// </summary>
        private bool IsInsideFunction(double x)
        {
            double yMin = chartBuilder.AxisSelectorBuilder.YAxis.MinMarkerValue;
            double yMax = chartBuilder.AxisSelectorBuilder.YAxis.MaxMarkerValue;
            double y = GraphFunction.Invoke(x);

            if (y < yMin || y > yMax)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Yields min, min + step, and so on while the value is &lt;= max, then yields max itself
        /// unless the loop ended exactly one step past it. For 0 to 1 with step 0.3 it yields 0,
        /// 0.3, 0.6, 0.9 and 1.
        /// </summary>
        public IEnumerable<double> CreateIntervals(double min, double max, double step)
        {
            double i;
            for (i = min; i <= max; i += step)
            {
                yield return i;
            }

            if (!i.Equals(max + step))
            {
                yield return max;
            }
        }

        /// <summary>
        /// Places a multi-leader label at the max and min peak points that lie inside the axis box.
        /// The label text is "(x ; y)" with two-digit rounding and the document's decimal
        /// formatting, at size 6 over a 0.6 opacity box, kept apart from other labels in the same
        /// no-overlap group and confined to the graph area.
        /// </summary>
        public void CreatePeakLeaders(string layerName, string noOverlapGroup, BoundingBox2D graphAreaBox, PdfPoint maxPeakPoint = null, PdfPoint minPeakPoint=null)
        {
            // Returns before any fallback or colour logic when both peak flags are off.
            if (!ShowMaxPeak && !ShowMinPeak) return;

            // Explicit points (from CreateAbsMaxMinGraphs) take priority; otherwise the values
            // from CalculatePeakPoints are used.
            if (maxPeakPoint is null) maxPeakPoint = MaxPeakPoint;
            if (minPeakPoint is null) minPeakPoint = MinPeakPoint;

            // Leaders are black unless UseGraphColor turned on the series colour.
            DeviceRgb leaderColor = FluentPDF.Common.Conversion.Color(FluentPDF.Enum.Color.Black);

            if (leaderColorEqualGraphColor) leaderColor = color;


            if (ShowMaxPeak && maxPeakPoint != null &&
                chartBuilder.AxisSelectorBuilder.BoundingBox2D.IsPointInside(maxPeakPoint))
            {
                PdfPoint transformedMaxPoint = chartBuilder.ScalePointToGraph(maxPeakPoint);

                string firstNumber =
                    chartBuilder.PdfBuilder.Settings.Decimal.ConvertValue(maxPeakPoint.X.RoundToDecisive(2));
                string secondNumber =
                    chartBuilder.PdfBuilder.Settings.Decimal.ConvertValue(maxPeakPoint.Y.RoundToDecisive(2));

                string labelText = "(" + firstNumber + " ; " + secondNumber + ")";

                chartBuilder.ChartCanvas.AddMultiLeader().ArrowHeadLocation().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                    .Offset(transformedMaxPoint.GetX(),
                        transformedMaxPoint.GetY()).RectanglePosition(LocationRectangle.LeftBottom)
                    .MinimumDistanceToArrowHead(0)
                    .TextStyle.Color(FluentPDF.Common.Conversion.RGBToHEX(leaderColor)).Size(6).Return()
                    .NoOverLapGroupBuilder
                    .AddToNoOverlapGroup(noOverlapGroup).ValidArea(graphAreaBox.MinimumPoint, graphAreaBox.MaximumPoint).Build()
                    .AddOpacityBoxBehindText(0.6).LeaderCannotBeVertical().Append(labelText).AddToLayer(layerName)
                    .Build();


                // When min and max share the same y at 3 decimals, as on a flat series, only the
                // max label is drawn; this check runs only after the max leader was added.
                if (minPeakPoint.GetY().Round(3).Equals(maxPeakPoint.GetY().Round(3)))
                {
                    return;
                }
            }

            if (ShowMinPeak && minPeakPoint != null &&
                chartBuilder.AxisSelectorBuilder.BoundingBox2D.IsPointInside(minPeakPoint))
            {
                PdfPoint transformedMinPoint = chartBuilder.ScalePointToGraph(minPeakPoint);

                string firstNumber =
                    chartBuilder.PdfBuilder.Settings.Decimal.ConvertValue(minPeakPoint.X.RoundToDecisive(2));
                string secondNumber =
                    chartBuilder.PdfBuilder.Settings.Decimal.ConvertValue(minPeakPoint.Y.RoundToDecisive(2));

                string labelText = "(" + firstNumber + " ; " + secondNumber + ")";

                // Same settings as the max leader, only chained in a different order.
                chartBuilder.ChartCanvas.AddMultiLeader().ArrowHeadLocation().RelativeToBuildReference(chartBuilder.GetGraphAreaReference())
                    .Offset(transformedMinPoint.GetX(),
                        transformedMinPoint.GetY()).RectanglePosition(LocationRectangle.LeftBottom)
                    .MinimumDistanceToArrowHead(0)
                    .TextStyle.Color(FluentPDF.Common.Conversion.RGBToHEX(leaderColor)).Size(6).Return().Append(labelText).AddToLayer(layerName)
                    .NoOverLapGroupBuilder
                    .AddToNoOverlapGroup(noOverlapGroup).ValidArea(graphAreaBox.MinimumPoint, graphAreaBox.MaximumPoint).Build().AddOpacityBoxBehindText(0.6).LeaderCannotBeVertical()
                    .Build();
            }
        }

        /// <summary>
        /// Despite the peak-leader context, this only switches the leader colour between black and
        /// the series colour.
        /// </summary>
        public IGraphPointBuilder UseGraphColor(bool useGraphColor)
        {
            leaderColorEqualGraphColor = useGraphColor;
            return this;
        }


        internal void CalculatePeakPoints()
        {
            // The function case searches the x axis marker range; the other cases use the stored
            // points.
            double xMax = chartBuilder.AxisSelectorBuilder.XAxis.MaxMarkerValue;
            double xMin = chartBuilder.AxisSelectorBuilder.XAxis.MinMarkerValue;
            switch (GraphType)
            {
                case GraphTypeEnum.FunctionGraph:
                {
                    // The first returned peak is taken as the maximum and the last as the minimum.
                    PdfPoint[] peaks = SecantMethod.GetPeaksFromFunction(xMin, xMax, this.GraphFunction, 10);
                    MaxPeakPoint = peaks.First();
                    MinPeakPoint = peaks.Last();

                    double xMinValue = this.GraphFunction.Invoke(xMin);
                    double xMaxValue = this.GraphFunction.Invoke(xMax);

                    // With no maximum found, the endpoint with the larger value is used; if
                    // f(xMin) = 2 and f(xMax) = 5, the max becomes (xMax, 5). A tie picks xMin.
                    if (MaxPeakPoint == null)
                    {
                        if(xMaxValue > xMinValue) MaxPeakPoint = new PdfPoint(xMax, xMaxValue);
                        else MaxPeakPoint = new PdfPoint(xMin, xMinValue);
                    }

                    // The mirror rule: the smaller endpoint becomes the minimum, and a tie again
                    // picks xMin.
                    if (MinPeakPoint == null)
                    {
                        if(xMaxValue < xMinValue) MinPeakPoint = new PdfPoint(xMax, xMaxValue);
                        else MinPeakPoint = new PdfPoint(xMin, xMinValue);
                    }

                    break;
                }
                case GraphTypeEnum.PointGraph:
                    // OrderBy is stable, so among equal y values Last returns the last-added point
                    // and First the first-added one; an empty list makes Last and First throw
                    // InvalidOperationException.
                    MaxPeakPoint = GraphPoints.OrderBy(x => x.GetY()).Last();
                    MinPeakPoint = GraphPoints.OrderBy(x => x.GetY()).First();
                    break;
                case GraphTypeEnum.MaxMinGraph:
                    // Corners combine extremes of different points: points (1,5) and (3,2) give a
                    // max of (3,5), which may not be a data point.
                    MaxPeakPoint = RightTopCorner();
                    MinPeakPoint = LeftLowerCorner();
                    break;
            }
        }

        /// <summary>
        /// Takes the smallest x and the smallest y independently; for max-min graphs each group's
        /// GetMinY is also considered.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            List<PdfPoint> pointList = new List<PdfPoint>();
            switch (GraphType)
            {
                case GraphTypeEnum.PointGraph:
                    pointList = GraphPoints;
                    break;
                case GraphTypeEnum.MaxMinGraph:
                    pointList = GraphGroups.SelectMany(x => x.GetAllPoints()).ToList();
                    break;
            }


            if (pointList.Any())
            {
                double xMin = pointList.Select(x => x.GetX()).Min();
                double yMin = pointList.Select(x => x.GetY()).Min();
                if (GraphType == GraphTypeEnum.MaxMinGraph)
                {
                    foreach (GraphGroup graphGroup in GraphGroups)
                    {
                        yMin = Math.Min(yMin, graphGroup.GetMinY());
                    }
                }

                return new PdfPoint(xMin, yMin);
            }

            // An empty list, or a graph type without a point source such as a function, yields
            // positive infinity in both coordinates.
            return new PdfPoint(double.PositiveInfinity, double.PositiveInfinity);
        }

        /// <summary>
        /// The mirror of LeftLowerCorner, using the largest x, the largest y and each group's
        /// GetMaxY.
        /// </summary>
        public PdfPoint RightTopCorner()
        {
            List<PdfPoint> pointList = new List<PdfPoint>();
            switch (GraphType)
            {
                case GraphTypeEnum.PointGraph:
                    pointList = GraphPoints;
                    break;
                case GraphTypeEnum.MaxMinGraph:
                    pointList = GraphGroups.SelectMany(x => x.GetAllPoints()).ToList();
                    break;
            }

            if (pointList.Any())
            {
                double xMax = pointList.Select(x => x.GetX()).Max();
                double yMax = pointList.Select(x => x.GetY()).Max();

                if (GraphType == GraphTypeEnum.MaxMinGraph)
                {
                    foreach (GraphGroup graphGroup in GraphGroups)
                    {
                        yMax = Math.Max(yMax, graphGroup.GetMaxY());
                    }
                }

                return new PdfPoint(xMax, yMax);
            }

            // An empty point source yields negative infinity in both coordinates.
            return new PdfPoint(double.NegativeInfinity, double.NegativeInfinity);
        }

        public IGraphBuilder Size(double size)
        {
            // Only scatter symbols use this size; lines and leaders ignore it.
            symbolSize = size;
            return this;
        }

        /// <summary>
        /// Keeps about decisiveNumbers digits in total: the digit count of the rounded absolute
        /// integer part is subtracted from the decimals. 12.345 with 3 gives 12.3, 0.012345 gives
        /// 0.012, and 99.6 rounds to 100, so it keeps 0 decimals.
        /// </summary>
        public static double RoundToDecisive(double value, int decisiveNumbers)
        {
            double absValue = Math.Round(Math.Abs(value), 0);
            int lenghtOfAbsValue = 0;
            // Values below 1 in magnitude count no integer digits, so all decisiveNumbers digits
            // become decimals.
            if (Math.Abs(value) >= 1)
            {
                lenghtOfAbsValue = absValue.ToString().Length;
            }

            // The decimal count never drops below zero, so large values are rounded to whole
            // numbers and never to tens.
            return Math.Round(value, Math.Max(0, decisiveNumbers - lenghtOfAbsValue));
        }
    }
}
