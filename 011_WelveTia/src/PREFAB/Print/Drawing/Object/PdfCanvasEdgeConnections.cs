/*
 * Draws edge-connection markers for cover elements. Each straight outer or hole edge flagged as an
 * edge connection becomes a thin quadrilateral strip along that edge, with a black dot at each end
 * that is not joined. DrawEdgeConnections positions each geometry by its element's placement,
 * gathers one EdgeConnectionShapeInfo per qualifying edge, and renders only after all are
 * gathered. Rendering merges the strips into a white backing path, one translucent fill and one
 * outline path per colour from EdgeConnectionColorService, and one dot path, all stacked by
 * z-index on a single layer.
 */
using Common.Geometry;

namespace PREFAB.Print.Drawing.Object;

using Common.ExtensionMethods;
using Common.Language.Default;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using EdgeConnections;
using FluentPDF.File;
using FluentPDF.Canvas;
using System.Collections.Generic;
using System.Linq;
using Elevation;
using FluentPDF.Canvas.Shape.Path;

public class PdfCanvasEdgeConnections
{
    private readonly IPdfBuilder pdfBuilder;
    /// <summary>
    /// Assigned at the start of DrawEdgeConnections; RenderEdgeConnectionShapes reads it, so
    /// rendering relies on that assignment happening first.
    /// </summary>
    private ICanvasBuilderFacade canvas = null!;
    /// <summary>
    /// Distance by which the edge is offset to form the strip's inner side.
    /// </summary>
    private const double EdgeConnectionShapeWidth = 0.1;
    private readonly EdgeConnectionColorService edgeConnectionColorService;
    private readonly ElevationLayeringService elevationLayeringService;
    private readonly DefaultLanguage defaultLanguage = new();

    public PdfCanvasEdgeConnections(IPdfBuilder pdfBuilder, EdgeConnectionColorService edgeConnectionColorService,
        ElevationLayeringService elevationLayeringService)
    {
        this.pdfBuilder = pdfBuilder;
        this.edgeConnectionColorService = edgeConnectionColorService;
        this.elevationLayeringService = elevationLayeringService;
    }

    public void DrawEdgeConnections(IEnumerable<IElementDefinition<ICoverMark>> elements)
    {
        canvas = pdfBuilder.ContinueCanvas();
        var edgeConnectionShapeInfos = new List<EdgeConnectionShapeInfo>();

        foreach (var element in elements)
        {
            var placement = element.Element.GetPlacement2D();
            var geometries = element.Mark.GetGeometries();

            foreach (var geometry in geometries)
            {
                // Shifting by the placement puts every cover's geometry into the shared drawing
                // coordinates.
                var positionedGeometry = geometry.DeepCopy().Add(placement);
                CollectShapeInfosFromGeometry(positionedGeometry, edgeConnectionShapeInfos);
            }
        }

        // Shapes are collected before drawing so that each colour ends up in a single path rather
        // than one shape per edge.
        RenderEdgeConnectionShapes(edgeConnectionShapeInfos);
    }

    private void CollectShapeInfosFromGeometry(IGeometry geometry,
        List<EdgeConnectionShapeInfo> edgeConnectionShapeInfos)
    {
        var edges = geometry.OuterGeometry.Edges.ToList();
        CollectShapeInfosFromEdges(edges, edgeConnectionShapeInfos);

        foreach (var hole in geometry.Holes)
        {
            var holeEdges = hole.Edges.ToList();
            CollectShapeInfosFromEdges(holeEdges, edgeConnectionShapeInfos);
        }
    }

    private void CollectShapeInfosFromEdges(List<IEdge> edges, List<EdgeConnectionShapeInfo> edgeConnectionShapeInfos)
    {
        for (var i = 0; i < edges.Count; i++)
        {
            // Only straight edges qualify, because the strip corners are built from line segments.
            if (!edges[i].IsEdgeConnection() || edges[i].EdgeType != EdgeType.Line) continue;

            var shapeInfo = CalculateEdgeConnectionShape(edges, i);
            if (shapeInfo != null)
            {
                edgeConnectionShapeInfos.Add(shapeInfo);
            }
        }
    }

    private void RenderEdgeConnectionShapes(List<EdgeConnectionShapeInfo> edgeConnectionShapeInfos)
    {
        var zIndexShape = elevationLayeringService.EdgeConnectionsZIndex;
        var layerName = defaultLanguage.EdgeConnections.UppercaseFirst();
        // Dot radius, 50/3000 ≈ 0.0167.
        var radius = 50.0 / 3000.0;

        var shapePath = canvas.AddShape();

        var pathPerColor = new Dictionary<string, IPathBuilder>();
        var pathPerColorStroke = new Dictionary<string, IPathBuilder>();
        var pathDot = canvas.AddShape();

        foreach (var shapeInfo in edgeConnectionShapeInfos)
        {
            // Every strip is also added to one white-filled path below the coloured fills, which
            // masks whatever lies under the strip.
            shapePath.MoveTo(shapeInfo.Point1.X, shapeInfo.Point1.Y)
                .LineTo(shapeInfo.Point2.X, shapeInfo.Point2.Y)
                .LineTo(shapeInfo.Point3.X, shapeInfo.Point3.Y)
                .LineTo(shapeInfo.Point4.X, shapeInfo.Point4.Y)
                .Close();

            var color = edgeConnectionColorService.GetColor(shapeInfo.Guid);

            // Strips sharing a colour go into one fill path and one stroke path for that colour,
            // each created the first time the colour appears.
            if (!pathPerColor.TryGetValue(color, out var path))
            {
                path = canvas.AddShape();
                pathPerColor.Add(color, path);
            }

            path.MoveTo(shapeInfo.Point1.X, shapeInfo.Point1.Y)
                .LineTo(shapeInfo.Point2.X, shapeInfo.Point2.Y)
                .LineTo(shapeInfo.Point3.X, shapeInfo.Point3.Y)
                .LineTo(shapeInfo.Point4.X, shapeInfo.Point4.Y)
                .Close();

            if (!pathPerColorStroke.TryGetValue(color, out var pathStroke))
            {
                pathStroke = canvas.AddShape();
                pathPerColorStroke.Add(color, pathStroke);
            }

            pathStroke.MoveTo(shapeInfo.Point1.X, shapeInfo.Point1.Y)
                .LineTo(shapeInfo.Point2.X, shapeInfo.Point2.Y)
                .LineTo(shapeInfo.Point3.X, shapeInfo.Point3.Y)
                .LineTo(shapeInfo.Point4.X, shapeInfo.Point4.Y)
                .Close();

            if (shapeInfo.DotPosition1 != null)
            {
                pathDot.MoveTo(shapeInfo.DotPosition1.X, shapeInfo.DotPosition1.Y).Circle()
                    .Center(shapeInfo.DotPosition1.X, shapeInfo.DotPosition1.Y)
                    .Radius(radius);
            }

            if (shapeInfo.DotPosition2 != null)
            {
                pathDot.MoveTo(shapeInfo.DotPosition2.X, shapeInfo.DotPosition2.Y)
                    .Circle()
                    .Center(shapeInfo.DotPosition2.X, shapeInfo.DotPosition2.Y)
                    .Radius(radius);
            }
        }

        // The stacking order is white backing at z-1, coloured fills (opacity 0.6) and outlines at
        // z, and dots at z+1 on top.
        shapePath.Set().Fill(FluentPDF.Enum.Color.White).AddToLayer(layerName).SetZIndex(zIndexShape - 1).Build();

        foreach (var pair in pathPerColor)
        {
            pair.Value.Set().Opacity(0.6).Fill(pair.Key).SetZIndex(zIndexShape).AddToLayer(layerName).Build();
        }

        foreach (var pair in pathPerColorStroke)
        {
            pair.Value.Set().Stroke(pair.Key).LineWidth(0.01f).SetZIndex(zIndexShape).AddToLayer(layerName).Build();
        }

        pathDot.Set().Fill(FluentPDF.Enum.Color.Black).SetZIndex(zIndexShape + 1).AddToLayer(layerName).Build();
    }

    private EdgeConnectionShapeInfo? CalculateEdgeConnectionShape(List<IEdge> edges, int i)
    {
        var lineSegment = edges[i].GetLineSegment();
        // Neighbours wrap around because the edges form a closed loop; edge 0's previous edge is
        // the last one.
        var previousEdge = i == 0 ? edges[edges.Count - 1] : edges[i - 1];
        var nextEdge = i == edges.Count - 1 ? edges[0] : edges[i + 1];

        // The corner construction needs straight neighbours on both sides; otherwise the edge
        // yields no shape.
        if (previousEdge.EdgeType != EdgeType.Line || nextEdge.EdgeType != EdgeType.Line)
            return null;

        var previousLineSegment = previousEdge.GetLineSegment();
        var nextLineSegment = nextEdge.GetLineSegment();

        // When a difference is zero, the neighbour continues in the same direction and the corner
        // is simply the offset edge's end point. Otherwise the corner is where the offset line
        // meets a line from the vertex along that direction difference.
        var directionPrevious = previousLineSegment.GetDirection().Subtract(lineSegment.GetDirection());
        var directionNext = lineSegment.GetDirection().Subtract(nextLineSegment.GetDirection());

        var point1 = lineSegment.Point1;
        Point2D? point2;

        if (directionPrevious.IsZero())
        {
            point2 = lineSegment.DeepCopy().Offset(EdgeConnectionShapeWidth).Point1;
        }
        else
        {
            // The intersection can yield null, which is why point2 is nullable; the unjoined-end
            // branch and the final check handle that case.
            point2 = lineSegment.DeepCopy().Offset(EdgeConnectionShapeWidth).GetLine()
                .GetIntersection(Line2D.NewLine().StartPoint(lineSegment.Point1)
                    .Direction(directionPrevious)).ToleranceDefault();
        }

        Point2D? point3;
        if (directionNext.IsZero())
        {
            point3 = lineSegment.DeepCopy().Offset(EdgeConnectionShapeWidth).Point2;
        }
        else
        {
            point3 = lineSegment.DeepCopy().Offset(EdgeConnectionShapeWidth).GetLine()
                .GetIntersection(Line2D.NewLine().StartPoint(lineSegment.Point2)
                    .Direction(directionNext)).ToleranceDefault();
        }

        var point4 = lineSegment.Point2;

        Point2D? dotPosition1 = null;
        Point2D? dotPosition2 = null;

        // Dots sit 0.05 in from the strip ends along the edge direction.
        var dotPosition = 0.05;

        // An unjoined start gets a dot. If the intersection failed, point2 falls back to the plain
        // offset start point.
        if (!edges[i].IsStartPointJoined)
        {
            point2 ??= lineSegment.DeepCopy().Offset(EdgeConnectionShapeWidth).Point1;
            dotPosition1 = LineSegment2D.NewLineSegment().Point1(point1).Point2(point2).GetCenter()
                .Add(lineSegment.GetDirection().Scale(dotPosition));
        }

        if (!edges[i].IsEndPointJoined)
        {
            point3 ??= lineSegment.DeepCopy().Offset(EdgeConnectionShapeWidth).Point2;
            // The end dot is moved back along the edge by subtracting the same step, so both dots
            // lie toward the strip's middle.
            dotPosition2 = LineSegment2D.NewLineSegment().Point1(point4).Point2(point3).GetCenter()
                .Subtract(lineSegment.GetDirection().Scale(dotPosition));
        }

        // A joined end whose intersection failed still has a null corner, so the edge is dropped.
        if (point1 == null || point2 == null || point3 == null || point4 == null)
        {
            return null;
        }

        // The corners run from the edge start, across to the offset side, along it and back to the
        // edge end, which is the order the render paths trace.
        return new EdgeConnectionShapeInfo(point1, point2, point3,
            point4, edges[i].EdgeConnectionType,
            dotPosition1?.DeepCopy(), dotPosition2?.DeepCopy()
        );
    }
}
