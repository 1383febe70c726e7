/*
 * Draws dimension lines for the current building plane onto a PDF canvas layer. Create collects
 * the distinct 2D points of shell outlines (covers excluded) and of bars on or crossing the plane.
 * It then walks the storey heights in ascending order and slices the points into height bands.
 * Each non-empty band gets a horizontal chain of dimensions along its lowest Y, plus vertical
 * chains placed near the points they measure. Every segment is emitted through
 * LineSegmentToDimensionLine, so all of them share one layer, z-index and no-overlap group.
 */
namespace PREFAB.Print.Drawing.Object;

using System;
using System.Linq;
using Common.ExtensionMethods;

public class PdfCanvasDimensionLines
{
    private readonly FluentPDF.File.IPdfBuilder pdfBuilder;
    private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;
    private readonly Domain.Services.Selector.IBuildingSelector buildingSelector;
    private readonly Domain.Language.Printing.PrintingLanguage printingLanguage = new();
    private readonly PREFAB.Print.Drawing.Elevation.ElevationLayeringService elevationLayeringService;

    /// <summary>
    /// Rebuilt on each GetUniquePointsOnPlane call; the Point2DComparer makes points it treats as
    /// equal, such as a corner shared by adjacent elements, count once.
    /// </summary>
    private System.Collections.Generic.HashSet<Common.Geometry.Point2D> uniquePoints = null!;

    public PdfCanvasDimensionLines(FluentPDF.File.IPdfBuilder pdfBuilder, Domain.UnitOfWork.IUnitOfWork unitOfWork,
        Domain.Services.Selector.IBuildingSelector buildingSelector,
        PREFAB.Print.Drawing.Elevation.ElevationLayeringService elevationLayeringService)
    {
        this.pdfBuilder = pdfBuilder;
        this.unitOfWork = unitOfWork;
        this.buildingSelector = buildingSelector;
        this.elevationLayeringService = elevationLayeringService;
    }

    public void Create()
    {
        var layerName = printingLanguage.DimensionLines.UppercaseFirst();

        pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInLayers().Build();

        var uniquePointsOnPlane = GetUniquePointsOnPlane();

        // Starting at double.MinValue makes the first band include every point below the lowest
        // storey; VerticalDimensionLines treats a start at or below -100 as having no lower bound.
        var previousHeight = double.MinValue;
        using var enumerator = unitOfWork.StoreyRepository.GetAll()
            .Select(x => x.Height)
            .OrderBy(x => x)
            .GetEnumerator();

        while (enumerator.MoveNext())
        {
            var storeyHeight = enumerator.Current;
            
            var pointsOnStorey =
                uniquePointsOnPlane.Where(x => previousHeight <= x.Y && x.Y <= storeyHeight).ToList();
            // An empty band leaves previousHeight unchanged, so the next storey's band also covers
            // it. Both bounds are inclusive, so a point exactly at a storey height falls into two
            // adjacent bands, and points above the highest storey are never dimensioned.
            if (!pointsOnStorey.Any()) continue;
            
            HorizontalStoreyDimensionLines(pointsOnStorey);
            VerticalDimensionLines(pointsOnStorey, previousHeight, storeyHeight);
            previousHeight = storeyHeight;
        }
    }

    private System.Collections.Generic.List<Common.Geometry.Point2D> GetUniquePointsOnPlane()
    {
        uniquePoints = new System.Collections.Generic.HashSet<Common.Geometry.Point2D>(new Common.Geometry.EqualityComparer.Point2DComparer(2));

        // Each shell's geometry is shifted by its element's 2D placement so that all points share
        // the plane's coordinates.
        foreach (var element in buildingSelector.Shells()
                     .SelectAll()
                     .Where(x => x.Mark.Type != Domain.DataTransferObject.Enums.ElementType.Cover))
        {
            var placement = element.Element.GetPlacement2D();
            var geometry = element.Mark.Geometry.DeepCopy()
                .Add(placement);
            uniquePoints.UnionWith(geometry.GetUniquePoints());
        }

        // A bar crossing the plane contributes only the point where it meets the plane.
        foreach (var mark in buildingSelector.Bars().GetBarsIntersectingSetPlane())
        {
            var point = buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(mark);
            uniquePoints.Add(point);
        }

        var quaternion = buildingSelector.Location.Get.Quaternion();
        // A bar lying in the plane contributes both ends. The start comes from the element
        // placement and the end from the edge's last point moved to global coordinates. Both are
        // projected with the location quaternion and offset by the first or last physical
        // alignment value.
        foreach (var bar in buildingSelector.Bars().GetBarsOnPlane())
        {
            var first = bar.Element.Placement.TransformToPoint2D(quaternion)
                .Add(bar.Mark.PhysicalAlignment.First());
            var second = bar.Mark.Edge.Points.Last()
                .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement)
                .TransformToPoint2D(quaternion)
                .Add(bar.Mark.PhysicalAlignment.Last());

            uniquePoints.Add(first);
            uniquePoints.Add(second);
        }

        return uniquePoints.ToList();
    }

    private void LineSegmentToDimensionLine(Common.Geometry.LineSegment2D lineSegment)
    {
        // The label is the segment's own length in footnote size. The segment joins the
        // DimensionLines no-overlap group with minimum distance 1.
        pdfBuilder.ContinueCanvas().AddStructure.DimensionLine()
            .StartPoint(lineSegment.Point1.X, lineSegment.Point1.Y)
            .EndPoint(lineSegment.Point2.X, lineSegment.Point2.Y)
            .Append(lineSegment.GetLength()).TextStyle.Size(FluentPDF.Enum.FontSize.Footnotesize).Return()
            .AddToLayer(printingLanguage.DimensionLines)
            .SetZIndex(elevationLayeringService.DimensionLinesZIndex)
            .NoOverLapGroupBuilder.AddToNoOverlapGroup("DimensionLines")
            .SetMinimumDistance(1)
            .Build();
    }

    private void HorizontalStoreyDimensionLines(System.Collections.Generic.List<Common.Geometry.Point2D> pointsOnStorey)
    {
        // Example: X values 0, 2.5 and 6 give segments 0–2.5 and 2.5–6, all at the band's lowest
        // Y.
        var orderedUniqueX = OrderedUniqueX(pointsOnStorey);
        var minY = pointsOnStorey.Min(x => x.Y);

        for (var i = 0; i < orderedUniqueX.Count - 1; i++)
        {
            var lineSegment = Common.Geometry.LineSegment2D.NewLineSegment().Point1(orderedUniqueX[i], minY)
                .Point2(orderedUniqueX[i + 1], minY);
            LineSegmentToDimensionLine(lineSegment);
        }
    }

    private void VerticalDimensionLines(System.Collections.Generic.IReadOnlyCollection<Common.Geometry.Point2D> onStorey, double startHeight, double storeyHeight)
    {
        // This is never empty, because Create skips bands without points.
        var orderedUniqueX = OrderedUniqueX(onStorey);
        var maxX = orderedUniqueX.Max();
        // The first window ends 3 past the smallest X but no further than half of maxX; X values
        // 0, 4 and 10 give min(3, 5) = 3. Each pass then widens the window by 6.
        var nextSegmentX = Math.Min(orderedUniqueX.Min() + 3, maxX / 2);

        var heights = new System.Collections.Generic.List<double>();
        // Leaves out the double.MinValue start of the lowest band so that no chain runs down to
        // it.
        if (startHeight > -100)
        {
            heights.Add(startHeight);
        }

        // The storey height becomes a chain end only when some point lies on it, since band points
        // never exceed it.
        if (storeyHeight <= onStorey.Max(point2D => point2D.Y))
        {
            heights.Add(storeyHeight);
        }

        // Points within 0.01 of either bound are already covered by heights and are left out of
        // the search.
        var remainingPoints = onStorey.Where(point2D => Math.Abs(startHeight - point2D.Y) > 0.01 && Math.Abs(storeyHeight - point2D.Y) > 0.01).ToList();

        while (remainingPoints.Any())
        {
            var allPointsFoundIteration = remainingPoints.Where(point2D => point2D.X <= nextSegmentX).ToList();

            if (!allPointsFoundIteration.Any())
            {
                // Once the window has passed maxX there is nothing left to reach, so the loop
                // stops instead of widening forever.
                if (maxX < nextSegmentX) break;
                nextSegmentX += 6;
                continue;
            }

            var allY = new System.Collections.Generic.HashSet<double>(new Common.Math.Comparer.DoubleComparer(2));
            allY.UnionWith(allPointsFoundIteration.Select(point2D => point2D.Y));

            // Also pulls in points up to 6 beyond the window that sit at one of the found heights,
            // so that a height shared across that stretch is dimensioned in this chain. The
            // window's own points match here as well.
            var foundPoints = remainingPoints.Where(point2D =>
                point2D.X < nextSegmentX + 6 && allY.Any(y => Math.Abs(y - point2D.Y) < 0.01)).ToList();
            allY.UnionWith(foundPoints.Select(point2D => point2D.Y));

            if (!allY.Any())
            {
                nextSegmentX += 6;
                continue;
            }

            allPointsFoundIteration.AddRange(foundPoints);
            // Adding the band bounds makes each chain reach down to the band start and up to the
            // storey height when those apply.
            allY.UnionWith(heights);

            var allYOrdered = allY.OrderBy(y => y).ToList();
            // toX is the mean X of the collected points, capped at the window end. For example,
            // points at X 0 and 2 with a window end of 3 give min(1, 3) = 1.
            var toX = Math.Min(allPointsFoundIteration.Sum(point2D => point2D.X / allPointsFoundIteration.Count),
                nextSegmentX);

            for (var i = 0; i < allYOrdered.Count - 1; i++)
            {
                var lineSegment = Common.Geometry.LineSegment2D.NewLineSegment().Point1(toX, allYOrdered[i])
                    .Point2(toX, allYOrdered[i + 1]);
                LineSegmentToDimensionLine(lineSegment);
            }

            // Collected points are removed so that later passes only chain points not yet
            // dimensioned.
            foreach (var point2D in allPointsFoundIteration) remainingPoints.Remove(point2D);

            nextSegmentX += 6;
        }
    }

    private static System.Collections.Generic.List<double> OrderedUniqueX(System.Collections.Generic.IEnumerable<Common.Geometry.Point2D> onStorey)
    {
        // X values the DoubleComparer considers equal are merged before sorting.
        var orderedX = new System.Collections.Generic.HashSet<double>(new Common.Math.Comparer.DoubleComparer(2));
        orderedX.UnionWith(onStorey.Select(x => x.X));
        return orderedX.OrderBy(x => x).ToList();
    }
}
