/*
 * Draws dimension lines for a storey drawing onto the PDF canvas held by the builder. Callers add
 * points or segment endpoints, set a layer, then call Create. Create rebuilds the grid line list
 * from the unit of work and runs two passes. The first dimensions the gaps between collected
 * points on each grid line. The second dimensions the spacing between parallel grid lines along a
 * line through a corner of the building's bounding box. Both passes put their dimensions in the
 * "DimensionLines" no-overlap group, and Clear resets points, offset and layer so the instance can
 * be reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.EqualityComparer;
using Common.Interfaces.Common;
using Common.Interfaces.Document;
using Common.Interfaces.Geometry;
using Common.Math.Comparer;
using Domain.Models.Dimension.Axis;
using Domain.UnitOfWork;
using FluentPDF.Canvas.Shape.Structure.Dimensioning;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.File;

namespace PREFAB.Print.Drawing.Storey
{
    public class PdfCanvasDimensionLines : ILayerBuilder<PdfCanvasDimensionLines>, Common.Interfaces.Geometry.IOffsetBuilder<PdfCanvasDimensionLines>, IClear<PdfCanvasDimensionLines>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly Domain.Services.Selector.IBuildingSelector building;
        /// <summary>
        /// Points are compared by a Point2DComparer built with 2, so a point the comparer judges
        /// equal to a stored one is ignored and the first added stays.
        /// </summary>
        private readonly HashSet<Point2D> uniquePoints = new HashSet<Point2D>(new Point2DComparer(2));
        protected string LayerName;
        protected double Offset;
        /// <summary>
        /// Set only by Create and read by both passes, so the passes must run after it is filled.
        /// </summary>
        private List<Line2D> gridLineLines;

        public PdfCanvasDimensionLines(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, Domain.Services.Selector.IBuildingSelector building)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.building = building;
        }

        public PdfCanvasDimensionLines AddPoint(Point2D point)
        {
            uniquePoints.Add(point.DeepCopy());
            return this;
        }

        public PdfCanvasDimensionLines AddLineSegment2D(LineSegment2D lineSegment)
        {
            this.AddPoint(lineSegment.Point1);
            this.AddPoint(lineSegment.Point2);
            return this;
        }

        public PdfCanvasDimensionLines SetOffset(double offset)
        {
            Offset = offset;
            return this;
        }

        public PdfCanvasDimensionLines SetLayer(string layerName)
        {
            LayerName = layerName;
            return this;
        }

        /// <summary>
        /// gridLineLines is not reset here because Create rebuilds it on every call.
        /// </summary>
        public PdfCanvasDimensionLines Clear()
        {
            uniquePoints.Clear();
            Offset = 0;
            LayerName = null;
            return this;
        }

        /// <summary>
        /// LayerName should be set before this, since every dimension line built by both passes is
        /// added to that layer.
        /// </summary>
        public void Create()
        {
            gridLineLines = unitOfWork.GridLineRepository.GetAll().Select(x => Line2D.NewLine().StartPoint(x.StartPoint).EndPoint(x.EndPoint)).ToList();

            PointsOnGridLines();
            ParallelGridLines();
        }

        private void PointsOnGridLines()
        {
            // Collapses duplicate grid lines so the same line is not dimensioned twice.
            IEnumerable<Line2D> uniqueLines = gridLineLines.GetUniqueLines();

            foreach (var line2D in uniqueLines)
            {
                // Each collected point lying on the line within the default tolerance becomes its
                // one-dimensional position along that line.
                IEnumerable<double> intersections = from point2D in uniquePoints
                                                    where line2D.IsOn(point2D).ToleranceDefault()
                                                    select line2D.GetPoint1D(point2D);

                // Positions are deduplicated and sorted, and consecutive pairs become segments:
                // positions 0, 3.2, 3.2, 7 give segments 0–3.2 and 3.2–7, while a line with fewer
                // than two positions gets none.
                HashSet<double> pointCollection = new HashSet<double>(new DoubleComparer(2));
                pointCollection.UnionWith(intersections);
                List<double> orderedPointCollection = pointCollection.OrderBy(x => x).ToList();

                List<LineSegment2D> lineSegments = new List<LineSegment2D>();
                for (int i = 0; i < orderedPointCollection.Count - 1; i++)
                {
                    var segment1D = LineSegment1D.NewLineSegment().Point1(orderedPointCollection[i])
                        .Point2(orderedPointCollection[i + 1]);
                    lineSegments.Add(line2D.GetLineSegment(segment1D));
                }

                foreach (var lineSegment in lineSegments)
                {
                    // Each segment is drawn with its length as text, kept at least 2 from others
                    // in the group with margins of 2.
                    this.pdfBuilder.ContinueCanvas().AddStructure.DimensionLine()
                        .StartPoint(lineSegment.Point1.X, lineSegment.Point1.Y)
                        .EndPoint(lineSegment.Point2.X, lineSegment.Point2.Y)
                        .Append(lineSegment.GetLength()).AddToLayer(LayerName).NoOverLapGroupBuilder.AddToNoOverlapGroup("DimensionLines").SetMinimumDistance(2).Margin.SetAll(2)
                        .Build();
                }
            }
        }

        private void ParallelGridLines()
        {
            BoundingBox2D boundingBox = building.Location.Get.BoundingBox2DExcludingAnchorage();
            IEnumerable<Point2D> parallelDirections = gridLineLines.GetUniqueParallelDirections();
            foreach (var direction in parallelDirections)
            {
                // Collects the grid lines parallel to this direction, passing 6 to IsParallel.
                List<Line2D> gridLinesList = gridLineLines.Where(x => x.GetDirection().IsParallel(direction, 6)).ToList();

                // A family with one grid line has no spacing to dimension.
                if (gridLinesList.Count < 2)
                {
                    continue;
                }

                var perpendicularDirection = direction.DeepCopy().GetPerpendicularClockwise();

                // The measuring line starts at a bounding box corner and runs perpendicular to the
                // family, so it crosses every line in it.
                var corner = GetCorner(boundingBox, perpendicularDirection);

                var lineToIntersect = Line2D.NewLine().StartPoint(corner).Direction(perpendicularDirection);
                HashSet<Point2D> intersections = new HashSet<Point2D>(new Point2DComparer(2));
                intersections.UnionWith(gridLinesList.Select(x => x.GetIntersection(lineToIntersect).ToleranceDefault()));

                // Intersections outside the bounding box are dropped, and the rest are ordered by
                // position along the measuring line so consecutive points give adjacent spacings.
                List<Point2D> filteredPoints = intersections.Where(x => boundingBox.IsPointInside(x)).OrderBy(y => lineToIntersect.GetPoint1D(y)).ToList();

                var lineSegments = new List<LineSegment2D>();
                for (int i = 0; i < filteredPoints.Count - 1; i++)
                {
                    lineSegments.Add(LineSegment2D.NewLineSegment().Point1(filteredPoints[i]).Point2(filteredPoints[i + 1]));
                }
                
                foreach (var lineSegment in lineSegments)
                {

                    IDimensionBuilder builder =
                        this.pdfBuilder.ContinueCanvas().AddStructure.DimensionLine()
                        .StartPoint(lineSegment.Point1.X, lineSegment.Point1.Y)
                        .EndPoint(lineSegment.Point2.X, lineSegment.Point2.Y);

                    // A segment running along X (|X| of its direction within 0.01 of 1) is placed
                    // above, and when overlapping it may only move along (0,1); a segment along Y
                    // may only move along (1,0); diagonal segments get neither restriction.
                    if (Math.Abs(Math.Abs(lineSegment.GetDirection().X) - 1) < 0.01)
                    {
                        builder.Above();
                    }

                    // The minimum distance here is 12, unlike the 2 used for point dimensions.
                    var noOverlapBuilder = builder.Append(lineSegment.GetLength()).AddToLayer(LayerName).NoOverLapGroupBuilder
                        .AddToNoOverlapGroup("DimensionLines").SetMinimumDistance(12);

                    if (Math.Abs(Math.Abs(lineSegment.GetDirection().X) - 1) < 0.01)
                    {
                        noOverlapBuilder.OnlyThisDirection(new PdfPoint(0, 1));
                    }
                    if (Math.Abs(Math.Abs(lineSegment.GetDirection().Y) - 1) < 0.01)
                    {
                        noOverlapBuilder.OnlyThisDirection(new PdfPoint(1, 0));
                    }

                    noOverlapBuilder.Margin.SetAll(2)
              .Build();

                }
            }

        }


        /// <summary>
        /// For each axis, picks the minimum side when the direction component is negative, else the
        /// maximum, with zero counting as maximum; direction (0,-1) gives (MaximumPoint.X,
        /// MinimumPoint.Y).
        /// </summary>
        private Point2D GetCorner(BoundingBox2D box, Point2D direction)
        {
            double x = direction.X < 0 ? box.MinimumPoint.X : box.MaximumPoint.X;
            double y = direction.Y < 0 ? box.MinimumPoint.Y : box.MaximumPoint.Y;
            return new Point2D(x, y);
        }
    }
}
