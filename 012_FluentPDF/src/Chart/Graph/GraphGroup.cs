/*
 * Collects point series and computes an envelope over them: for every distinct X it records the
 * highest Y, the lowest Y and the larger magnitude of the two. GetMinY and GetMaxY reduce that
 * envelope to vertical bounds. When every series starts or ends at Y zero, those end points are
 * trimmed and replaced by single zero points. Build must run before the bounds are read, and each
 * run appends to the lists without clearing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Common;

namespace FluentPDF.Chart.Graph {

    internal sealed class GraphGroup : IPointSeriesBuilder {
        internal List<List<PdfPoint>> GraphPoints = new List<List<PdfPoint>>();
        internal List<PdfPoint>       MaxPoints = new List<PdfPoint>();
        internal List<PdfPoint>       MinPoints = new List<PdfPoint>();
        internal List<PdfPoint>       AbsoluteMaxPoints = new List<PdfPoint>();
        private readonly GraphBuilder graphBuilder;

        public GraphGroup(GraphBuilder graphBuilder) {
            this.graphBuilder = graphBuilder;
        }

        public IPointSeriesBuilder AddPointSeries(List<PdfPoint> points) {
            this.GraphPoints.Add(points);
            return this;
        }

        internal List<PdfPoint> GetAllPoints() {
            return this.GraphPoints.SelectMany(y => y.ToArray()).ToList();
        }

        /// <summary>
        /// With no envelope points the result stays at double.MaxValue; GetMaxY likewise stays at
        /// double.MinValue.
        /// </summary>
        internal double GetMinY() {
            double minY = double.MaxValue;
            foreach (PdfPoint p in this.MinPoints) {
                minY = Math.Min(minY, p.Y);
            }
            return minY;
        }

        /// <summary>
        /// Reads AbsoluteMaxPoints, so it yields the largest magnitude, for example 3 when the
        /// lowest Y is -3.
        /// </summary>
        internal double GetMaxY() {
            double maxY = double.MinValue;
            foreach (PdfPoint p in this.AbsoluteMaxPoints) {
                maxY = Math.Max(maxY, p.Y);
            }
            return maxY;
        }

        public IMaxMinGraphBuilder Build() {
            this.CalculateMaxMinPoints();
            return this.graphBuilder;
        }

        internal void CalculateMaxMinPoints() {
            List<double>            xAxis = this.GraphPoints.SelectMany(p => p.Select(y => y.GetX())).Distinct().OrderBy(x => x).ToList();
            List<List<PdfPoint>>    tempGraphPoints = new List<List<PdfPoint>>();
            
            // Copies each list so the RemoveAt calls below leave GraphPoints intact. Every series
            // needs at least one point, because First and Last are called on each.
            tempGraphPoints.AddRange(this.GraphPoints.Select(x => new List<PdfPoint>(x.Select(y => y))));

            bool firstPointYEqualsZero = tempGraphPoints.All(x => x.First().Y.Equals(0));
            bool lastPointYEqualsZero = tempGraphPoints.All(x => x.Last().Y.Equals(0));
            // Example: A = (0,0),(1,2),(2,0) and B = (0,0),(1,-3),(2,0) lose both ends. The lists
            // then get (0,0) first, then max (1,2), min (1,-3) and abs (1,3), then (1,0) appended
            // at the last max X. The leading point always uses X 0.
            if (firstPointYEqualsZero) {
                tempGraphPoints.ForEach(x => x.RemoveAt(0));
                PdfPoint p = new PdfPoint(0,0);
                this.MaxPoints.Add(p);
                this.MinPoints.Add(p);
                this.AbsoluteMaxPoints.Add(p);
            }

            if (lastPointYEqualsZero) {
                tempGraphPoints.ForEach(x => { if (x.Count > 0) x.RemoveAt(x.Count-1); });
            }

            foreach (double xValue in xAxis) {
                List<PdfPoint> pointsWithSameX = tempGraphPoints.SelectMany(x => x).Where(x => x.GetX().Equals(xValue)).ToList();

                // X values whose points were all trimmed, such as 0 and 2 above, add nothing.
                if (pointsWithSameX.Count >= 1) {
                    double maxY = pointsWithSameX.Max(x => x.GetY());
                    double minY = pointsWithSameX.Min(x => x.GetY());
                    double absoluteMax = Math.Max(Math.Abs(maxY), Math.Abs(minY));
                    this.MaxPoints.Add(new PdfPoint(xValue, maxY));
                    this.MinPoints.Add(new PdfPoint(xValue, minY));
                    this.AbsoluteMaxPoints.Add(new PdfPoint(xValue, absoluteMax));
                }
            }

            if (lastPointYEqualsZero) {
                PdfPoint pdfPoint = new PdfPoint(this.MaxPoints.Last().GetX(), 0);
                this.MaxPoints.Add(pdfPoint);
                this.MinPoints.Add(pdfPoint);
                this.AbsoluteMaxPoints.Add(pdfPoint);
            }
        }
    }

}
