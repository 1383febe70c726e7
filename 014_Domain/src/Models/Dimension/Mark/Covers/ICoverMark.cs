/*
 * Describes a cover mark that has a thickness, a physical alignment, a geometry and a span
 * direction. It offers two-way lookups between edges, contours, geometries and edge connection
 * line indexes. Edge queries come in two kinds, those with an edge connection and those without
 * one, and there are queries for 2D segments that lie inside the mark or along its edges.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using Common.Enum;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Mark.Covers
{
    public interface ICoverMark : IPhysicalAlignment, IThicknessMark
    {
        IGeometry Geometry { get; set; }
        Point2D SpanDirection { get; set; }
        /// <summary>
        /// The constraint limits Cast to ISlabMark and its subtypes, such as IPanelMark.
        /// </summary>
        T Cast<T>() where T : ISlabMark;
        Point2D GetContourMaximumSizesXY(IContour contour);
        TopBottomCenter GetAlignment();
        void SetAlignment(TopBottomCenter alignment);
        /// <summary>
        /// Geometry, contour and edge can each be looked up by edge connection line index;
        /// GetEdgeConnectionLineIndex goes from an edge back to its index.
        /// </summary>
        IGeometry GetGeometry(int edgeConnectionLineIndex);
        IGeometry GetGeometry(IEdge edge);
        int GetEdgeConnectionLineIndex(IEdge edge);
        IContour GetContour(IEdge edge);
        IContour GetContour(int edgeConnectionLineIndex);
        IEdge GetEdge(int edgeConnectionLineIndex);
        IEnumerable<IGeometry> GetGeometries();
        IEnumerable<Guid> GetInternalGuids();

        IEnumerable<IEdge> GetAllEdges();
        IEnumerable<LineSegment2D> Get2DLineSegmentsInside(ILineSegment2DExtension lineSegment2D);
        IEnumerable<IEdge> GetAllEdgesWithEdgeConnection();
        IEnumerable<IEdge> GetAllEdgesWithoutEdgeConnection();
        int GetNumberOfEdgeConnections();
        IEnumerable<LineSegment2D> GetSegmentsOnLineEdgeConnections(LineSegment2D lineSegment2DSegment);
        IEnumerable<LineSegment2D> GetSegmentsOnEdgeWithNoEdgeConnection(LineSegment2D lineSegment2DSegment);

        Point3D GetOffsetToShellCorner();
    }
}
