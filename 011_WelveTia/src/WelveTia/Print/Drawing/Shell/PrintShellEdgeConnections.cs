/*
 * Draws one shell outline on its own page sized to the shell's bounding box. Each edge is drawn in
 * alternating colours and labelled with its index and edge connection type name. AddShell sets up
 * the page, the subsection and the canvas, draws and scales the outline, then passes each edge to
 * AddLineIndex. AddLineIndex adds the edge to the same canvas through ContinueCanvas. Edges are
 * scaled by 10 before they are drawn because the canvas scaling only applies to shapes added
 * before it.
 */
using System;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Object;
using Common.Interfaces.Geometry;
using Domain.UnitOfWork;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;

namespace WelveTia.Print.Drawing.Shell;

public class PrintShellEdgeConnections
{
    private readonly IPdfBuilder pdfBuilder;
    private readonly IUnitOfWork unitOfWork;
    private readonly PdfCanvasGeometry pdfCanvasGeometry;

    /// <summary>
    /// Lower bound for the page width, so narrow shells still get at least this width.
    /// </summary>
    private const double MinimumPageWidth = 210;

    public PrintShellEdgeConnections(
        IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfCanvasGeometry pdfCanvasGeometry)
    {
        this.pdfBuilder = pdfBuilder;
        this.unitOfWork = unitOfWork;
        this.pdfCanvasGeometry = pdfCanvasGeometry;
    }

    public void AddShell(IElementDefinition<ICoverMark> element, Color elementColor)
    {
        BoundingBox2D boundingBox2D = element.Mark.Geometry.GetBoundingBox2D();

        // Bounding box sizes are scaled by 10 and padded. A 15 by 8 box gives width max(230, 210)
        // = 230 and height 190, while a 5 wide box gives 130, which is raised to 210.
        this.pdfBuilder.Add.Page().OtherPageSize()
            .Width(Math.Max((boundingBox2D.Size.X * 10) + 80, MinimumPageWidth))
            .Height((boundingBox2D.Size.Y * 10) + 110);
        this.pdfBuilder.Add.Section(FluentPDF.Enum.SectionType.SubSection).Append(element.Element.Name)
            .RemoveSectionNumberAndBookmark(true).AddToDocumentHere();

        // The canvas is inset by the larger of the maximum line load size and the maximum point
        // force size.
        double margin = Math.Max(this.pdfBuilder.Settings.Sizes.GetMaximumLineLoadSize(),
            this.pdfBuilder.Settings.Sizes.GetMaximumPointForceSize());
        FluentPDF.Canvas.ICanvasBuilderFacade canvasBuilderFacade =
            this.pdfBuilder.Add.Canvas().HereAt(margin);

        FluentPDF.Canvas.Shape.Path.IPathBuilder pathBuilderLoad = canvasBuilderFacade.AddShape();

        // The outline is drawn from a DeepCopy of the mark geometry at line width 1.
        this.pdfCanvasGeometry.Geometry(pathBuilderLoad, element.Mark.Geometry.DeepCopy(), elementColor, 1, null);

        canvasBuilderFacade.Scaling().ScaleAddedExceptFontSize(10);


        // Edges are read by index until GetEdge returns null, with at most 1000 iterations.
        for (int i = 0; i < 1000; i++)
        {
            IEdge? edge = element.Mark.GetEdge(i);

            if (edge is null)
            {
                break;
            }

            // Even indices are red and odd indices are lime, so neighbouring edges stand apart.
            Color color = i % 2 == 0 ? Color.Red : Color.Lime;

            AddLineIndex(edge.DeepCopy().Scale(10), i, color);
        }

        canvasBuilderFacade.Build();
    }

    /// <summary>
    /// Expects the edge already scaled to canvas units. Draws the edge, a leader label, and a
    /// marker at each end that is not joined.
    /// </summary>
    private void AddLineIndex(IEdge edge, int lineIndex, Color color)
    {
        IEdge edgeCopy = edge.DeepCopy();

        FluentPDF.Canvas.Shape.Path.IPathBuilder path = this.pdfBuilder.ContinueCanvas().AddShape();
        this.pdfCanvasGeometry.CreateSingleEdge(path, edgeCopy);

        path.Set().LineWidth(1).Stroke(color).Build();

        Point2D point = edgeCopy.GetCenter();


        // The label reads "index | connection name", for example "3 | " followed by the name
        // looked up for the edge's connection type.
        string text = $"{lineIndex} | {this.unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType).Name}";
        // Leaders share the "EdgeConnection" no-overlap group so the labels of different edges are
        // kept from overlapping.
        this.pdfBuilder.ContinueCanvas().AddMultiLeader().ArrowHeadLocation(point.X, point.Y)
            .MinimumDistanceToArrowHead(0).Append(text).TextStyle
            .Color(color).Size(6).Return().NoOverLapGroupBuilder.AddToNoOverlapGroup("EdgeConnection").Build()
            .Build();


        if (edge.IsStartPointJoined == false)
        {
            // An unjoined start gets a white disc of radius 0.5 with a coloured disc of radius 0.3
            // inside it. It is placed half of GetDirection() in from the start point.
            Point2D position = edge.GetStartPoint2D().Add(edge.GetDirection().Scale(0.5));

            this.pdfBuilder.ContinueCanvas().AddShape().Circle().Center(position.X, position.Y).Radius(0.5).Set()
                .Fill(Color.White).Build()
                .AddShape().Circle().Center(position.X, position.Y).Radius(0.3).Set().Fill(color).Build();
        }

        if (edge.IsEndPointJoined == false)
        {
            // The end marker is moved back from the end point by half of GetDirection(), mirroring
            // the start marker.
            Point2D position = edge.GetEndPoint2D().Add(edge.GetDirection().Scale(-0.5));

            this.pdfBuilder.ContinueCanvas().AddShape().Circle().Center(position.X, position.Y).Radius(0.5).Set()
                .Fill(Color.White).Build()
                .AddShape().Circle().Center(position.X, position.Y).Radius(0.3).Set().Fill(color).Build();
        }
    }
}
