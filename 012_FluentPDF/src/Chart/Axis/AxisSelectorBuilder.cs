using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Chart.Axis
{
    /// <summary>
    /// The X and Y axes of a chart. Each axis spans the chart's width or height; an axis crosses
    /// the other at zero, or at the end of the other's range nearest to zero. Points are given in
    /// values and turned into lengths from the graph area's lower-left corner.
    /// </summary>
    internal sealed class AxisSelectorBuilder : IAxisSelectorBuilder
    {
        private readonly ChartBuilder chartBuilder;

        internal readonly AxisBuilder XAxis;
        internal readonly AxisBuilder YAxis;

        internal AxisSelectorBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            this.chartBuilder = chartBuilder;
            XAxis = new AxisBuilder(pdfBuilder, chartBuilder) { Direction = AxisBuilder.AxisDirection.X };
            YAxis = new AxisBuilder(pdfBuilder, chartBuilder) { Direction = AxisBuilder.AxisDirection.Y };
        }

        public IAxisBuilder X() => XAxis;

        public IAxisBuilder Y() => YAxis;

        internal IEnumerable<GraphBuilder> PointGraphs => Graphs(GraphTypeEnum.PointGraph);

        internal IEnumerable<GraphBuilder> FunctionGraphs => Graphs(GraphTypeEnum.FunctionGraph);

        internal IEnumerable<GraphBuilder> MaxMinGraphs => Graphs(GraphTypeEnum.MaxMinGraph);

        /// <summary>
        /// The range of both axes in values, from the lowest to the highest marker.
        /// </summary>
        internal BoundingBox2D BoundingBox2D =>
            new BoundingBox2D(new PdfPoint(XAxis.MinMarkerValue, YAxis.MinMarkerValue),
                new PdfPoint(XAxis.MaxMarkerValue, YAxis.MaxMarkerValue));

        /// <summary>
        /// Fits the markers of each axis to its length. An axis with no values yet (before the
        /// graphs have given theirs) takes its locked bounds, or zero.
        /// </summary>
        internal void CalculateAxisData()
        {
            XAxis.AxisLength = chartBuilder.ChartWidth;
            YAxis.AxisLength = chartBuilder.ChartHeight;

            foreach (var axis in new[] { XAxis, YAxis })
            {
                if (double.IsInfinity(axis.MinValue))
                {
                    axis.SetMinimumValue(axis.MinMarkerValueLocked ? axis.MinMarkerValue : 0);
                }

                if (double.IsInfinity(axis.MaxValue))
                {
                    axis.SetMaximumValue(axis.MaxMarkerValueLocked ? axis.MaxMarkerValue : 0);
                }

                axis.CalculateScalingFactor();
            }

            XAxis.Location = Crossing(YAxis);
            YAxis.Location = Crossing(XAxis);
        }

        /// <summary>
        /// Grids first: each axis keeps the opposite one for its markers.
        /// </summary>
        internal void CreateAxes()
        {
            XAxis.CreateGrid(YAxis);
            YAxis.CreateGrid(XAxis);
            XAxis.Create();
            YAxis.Create();
        }

        /// <summary>
        /// Where the axes cross, as lengths from the graph area's lower-left corner.
        /// </summary>
        internal PdfPoint GetAxisIntersectionPoint()
        {
            return new PdfPoint(Length(XAxis, YAxis.Location), Length(YAxis, XAxis.Location));
        }

        internal PdfPoint AxisScaling() => new PdfPoint(XAxis.AxisScalingFactor, YAxis.AxisScalingFactor);

        /// <summary>
        /// A point in values as its distance from the crossing of the axes, turned round on a
        /// mirrored axis.
        /// </summary>
        internal PdfPoint AdjustPointToAxisMirroring(PdfPoint point)
        {
            return new PdfPoint((point.X - YAxis.Location) * (XAxis.MirrorAxis ? -1 : 1),
                (point.Y - XAxis.Location) * (YAxis.MirrorAxis ? -1 : 1));
        }

        Type IFluentInterface.GetType() => GetType();

        private IEnumerable<GraphBuilder> Graphs(GraphTypeEnum type) =>
            chartBuilder.Graphs.GraphBuilders.Where(x => x.GraphType == type);

        /// <summary>
        /// Zero, or the end of the axis range nearest to it.
        /// </summary>
        private static double Crossing(AxisBuilder axis) => Math.Min(Math.Max(0, axis.MinMarkerValue), axis.MaxMarkerValue);

        /// <summary>
        /// The length along the axis from its start to the value; a mirrored axis starts at its
        /// highest marker.
        /// </summary>
        private static double Length(AxisBuilder axis, double value) =>
            (axis.MirrorAxis ? axis.MaxMarkerValue - value : value - axis.MinMarkerValue) * axis.AxisScalingFactor;
    }
}
