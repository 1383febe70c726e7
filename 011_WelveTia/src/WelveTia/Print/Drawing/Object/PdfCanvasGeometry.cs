/*
 * Turns cover and panel outlines into filled PDF paths with red outlines. Each DrawPlaneElements
 * overload offsets the mark geometry by the element's 2D placement, traces the outer contour and
 * the holes through CreateContour and CreateEdge into one path builder, then styles it. The cover
 * overload does its styling through Geometry. Every path uses even-odd fill, so holes render
 * empty. Stacking order comes from the ZIndex property, which must be set before drawing.
 */
using System;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Enum;
using PREFAB.Print.Drawing.Elevation;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasGeometry
    {
        private readonly ElevationLayeringService elevationLayeringService;
        /// <summary>
        /// Read at build time by every styling step, so it applies to all following shapes until it
        /// is changed.
        /// </summary>
        public int ZIndex { get; set; }

        public PdfCanvasGeometry(ElevationLayeringService elevationLayeringService)
        {
            this.elevationLayeringService = elevationLayeringService;
        }

        public ICanvasBuilderFacade DrawPlaneElements(
            ICanvasBuilderFacade canvas,
            IElementDefinition<ICoverMark> element,
            Color color,
            string layerName = null,
            string toolTip = null
        )
        {
            var placement2D = element.Element.GetPlacement2D();
            // The geometry is offset by the element's 2D placement so the outline is drawn where
            // the element sits.
            var geometry = element.Mark.Geometry.DeepCopy().Add(placement2D);

            var builder = canvas.AddShape();

            if (toolTip != null)
            {
                builder.Action.ToolTip(toolTip);
            }

            return Geometry(builder, geometry, color, layerName: layerName);
        }

        public ICanvasBuilderFacade DrawPlaneElements(
            ICanvasBuilderFacade canvas,
            IElementDefinition<IPanelMark> panel,
            Color color,
            string layerName = null,
            string toolTip = null
        )
        {
            Point2D placement2D = panel.Element.GetPlacement2D();

            var builder = canvas.AddShape();

            // All internal panels go into one path, so even-odd filling leaves holes, and any area
            // where panels overlap, unfilled.
            foreach (IInternalPanel internalPanel in panel.Mark.InternalPanels)
            {
                IGeometry geometry = internalPanel.Geometry.DeepCopy().Add(placement2D);

                CreateContour(builder, geometry.OuterGeometry);

                foreach (IContour hole in geometry.Holes)
                {
                    CreateContour(builder, hole, true);
                }
            }

            if (toolTip != null)
            {
                builder.Action.ToolTip(toolTip);
            }

            // Same styling as Geometry, except opacity is fixed at 1.
            return builder.Set()
                .Fill(color)
                .Stroke(Color.Red)
                .LineWidth(0.01)
                .EvenOdd()
                .Stroke(Color.Red)
                .Opacity(1)
                .AddToLayer(layerName)
                .SetZIndex(ZIndex)
                .Build();
        }


        public ICanvasBuilderFacade Geometry(
            IPathBuilder path,
            IGeometry geometry,
            Color fillColor,
            double opacity = 1,
            string layerName = null
        )
        {
            CreateContour(path, geometry.OuterGeometry);

            foreach (IContour hole in geometry.Holes)
            {
                CreateContour(path, hole, true);
            }

            return path.Set()
                .Fill(fillColor)
                .Stroke(Color.Red)
                .LineWidth(0.01)
                .EvenOdd()
                .Stroke(Color.Red)
                .Opacity(opacity)
                .AddToLayer(layerName)
                .SetZIndex(ZIndex)
                .Build();
        }

        public IPathBuilder CreateContour(IPathBuilder pathBuilder, IContour contour, bool isHole = false)
        {
            // A contour with no edges makes First throw InvalidOperationException. Otherwise the
            // path starts at the first edge's start point.
            var edge = contour.Edges.First();
            Point2D startPoint = edge.GetStartPoint2D();

            pathBuilder.MoveTo(startPoint.X, startPoint.Y);

            // A contour that starts with a circle is drawn as that single circle and returned
            // without Close; any further edges are not drawn.
            if (contour.Edges.First().EdgeType == EdgeType.Circle)
            {
                return CreateEdge(pathBuilder, contour.Edges.First());
            }

            // Line edges add only their first point. For contiguous edges A→B, B→C and C→A whose
            // first points are A, B and C, the path is MoveTo A, LineTo A, LineTo B, LineTo C,
            // then Close back to A.
            foreach (var contourEdge in contour.Edges)
            {
                pathBuilder = CreateEdge(pathBuilder, contourEdge);
            }

            pathBuilder.Close();

            return pathBuilder;
        }

        /// <summary>
        /// Draws one edge as its own subpath starting at its start point, unlike CreateEdge, which
        /// continues the current path. A line runs from its start point to its end point.
        /// </summary>
        public IPathBuilder CreateSingleEdge(IPathBuilder pathBuilder, IEdge edge)
        {
            Point2D startPoint = edge.GetStartPoint2D();

            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    return pathBuilder
                        .MoveTo(startPoint.X, startPoint.Y)
                        .LineTo(edge.GetEndPoint2D().X, edge.GetEndPoint2D().Y);
                case EdgeType.Arc:
                    return pathBuilder
                        .MoveTo(startPoint.X, startPoint.Y)
                        .Arc()
                        .Center(startPoint.X, startPoint.Y)
                        .Radius(edge.Radius)
                        .StartAngle(edge.StartAngle)
                        .EndAngle(edge.EndAngle);
                case EdgeType.Circle:
                    return pathBuilder
                        .MoveTo(startPoint.X, startPoint.Y)
                        .Circle()
                        .Center(startPoint.X, startPoint.Y)
                        .Radius(edge.Radius);
                default:
                    // Any edge type other than line, arc or circle throws
                    // ArgumentOutOfRangeException, as it does in CreateEdge.
                    throw new ArgumentOutOfRangeException();
            }
        }


        private IPathBuilder CreateEdge(IPathBuilder pathBuilder, IEdge edge)
        {
            // The edge's first point is the only point used: it is the line target, or the centre
            // for arcs and circles.
            Point2D startPoint = edge.Points.First();

            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    return pathBuilder
                        .LineTo(startPoint.X, startPoint.Y);
                case EdgeType.Arc:
                    return pathBuilder
                        .Arc()
                        .Center(startPoint.X, startPoint.Y)
                        .Radius(edge.Radius)
                        .StartAngle(edge.StartAngle)
                        .EndAngle(edge.EndAngle);
                case EdgeType.Circle:
                    return pathBuilder
                        .Circle()
                        .Center(startPoint.X, startPoint.Y)
                        .Radius(edge.Radius);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
