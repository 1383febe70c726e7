/*
 * Declares a 2D region made of one outer IContour and a sequence of hole contours, which may be
 * empty. It offers containment tests for points and segments, and edge and contour lookup by line
 * index or FEMGuid. It also provides area, center of gravity and statical moment, clipping of
 * segments and lines to the region, boolean operations with other geometries, and intersection,
 * overlap and shared-edge checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.GeometryParts
{
    public interface IGeometry : IGeometryObject<IGeometry>, ICloneable<IGeometry>, ICommonClosedGeometry2D
    {
        #region Properties

        IContour OuterGeometry { get; set; }
        IEnumerable<IContour> Holes { get; set; }

        #endregion

        #region Contains Check

        /// <summary>
        /// Each containment test comes in three overloads: a default, an int decimalTolerance and a
        /// double tolerance.
        /// </summary>
        bool IsPointInside(Point2D point);
        bool IsPointInside(Point2D point, int decimalTolerance);
        bool IsPointInside(Point2D point, double tolerance);

        bool IsLineSegmentInside(LineSegment2D lineSegment);
        bool IsLineSegmentInside(LineSegment2D lineSegment, int decimalTolerance);
        bool IsLineSegmentInside(LineSegment2D lineSegment, double tolerance);

        /// <summary>
        /// Takes an int edge connection line index, the same kind of key used by GetEdge(int) and
        /// GetContour(int).
        /// </summary>
        bool IsEdgeConnectionLineIndexOuterEdge(int edgeConnectionLineIndex);

        #endregion Contains Check

        bool PointIsInsideNotOnOuterGeometryEdge(Point2D point);
        bool IsConnectedToFEMGeometry(Point2D point);
        int NumberOfGivenEdgeConnectionInGeometry(Guid selectedEdgeConnection);
        int NumberOfEdgeConnections();
        double Area();

        Point2D CenterOfGravity();

        Point2D GetStaticalMoment();

        Point2D GetRightBottomCorner();

        Point2D GetLeftTopCorner();

        /// <summary>
        /// returns from first point to last point and from last point to first point
        /// Full line segment will be returned
        /// </summary>
        IEnumerable<LineSegment2D> GetLineSegmentInsideGeometryExceptHoleEdges(LineSegment2D lineSegment2D);
        /// <summary>
        /// These two return an IToleranceBuilder around the segment sequence rather than the
        /// sequence itself. The other clipping methods return segments directly.
        /// </summary>
        IToleranceBuilder<IEnumerable<LineSegment2D>> GetLineSegmentsInside(ILineSegment2DExtension lineSegment2D);
        IToleranceBuilder<IEnumerable<LineSegment2D>> GetLineSegmentsInside(Line2D line2D);
        IEnumerable<LineSegment2D> GetLineSegmentsInsideNotOnEdgeConnection(ILineSegment2DExtension lineSegment2D);

        IEdge GetEdge(int edgeConnectionLineIndex);
        IEdge GetEdge(Guid FEMGuid);
        IContour GetContour(int edgeConnectionLineIndex);
        IEnumerable<IContour> GetAllContours();
        IContour GetEdgeContour(Guid FEMGuid);

        int GetLineIndex(IEdge givenEdge);
        /// <summary>
        /// GetLineIndex returns an int for an edge or for a segment.
        /// </summary>
        int GetLineIndex(LineSegment2D lineSegment2D);

        IContour GetContourWithIndex(int lineIndex);
        IContour GetContour(IEdge givenEdge);

        IEnumerable<IEdge> GetEdgesWhichPointIsOn(Point2D point);

        LineSegment2D GetIntersectingLineSegmentNotParallel(LineSegment2D lineSegment2D);

        IEnumerable<LineSegment2D> GetOuterGeometryIntersectingLineSegments(LineSegment2D lineSegment2DSegment);

        IEnumerable<LineSegment2D> GetParallelIntersectingLineSegments(LineSegment2D lineSegment2DSegment);

        /// <summary>
        /// Takes a read-only collection of intersection points together with the original segment.
        /// </summary>
        LineSegment2D CreateLineSegmentFromIntersection(IReadOnlyCollection<Point2D> intersections, LineSegment2D lineSegment2D);
        IEnumerable<IContour> GetOuterGeometryOpeningContours();
        IEnumerable<IEdge> GetAllEdges();

        /// <summary>
        /// Union and UnionCascaded return one IGeometry, whereas Intersection, Subtract and
        /// ExcludedOr return a sequence.
        /// </summary>
        IGeometry Union(IGeometry otherGeometry);
        /// <summary>
        /// Takes a List of other geometries rather than a single one.
        /// </summary>
        IGeometry UnionCascaded(List<IGeometry> otherGeometries);
        IEnumerable<IGeometry> Intersection(IGeometry otherGeometry);
        IEnumerable<IGeometry> Subtract(IGeometry otherGeometry);
        /// <summary>
        /// Subtract accepts either one geometry or a sequence of them.
        /// </summary>
        IEnumerable<IGeometry> Subtract(IEnumerable<IGeometry> otherGeometry);
        IEnumerable<IGeometry> ExcludedOr(IGeometry otherGeometry);

        #region Check

        bool IsIntersecting(IGeometry otherGeometry);
        bool IsOverlapping(IGeometry otherGeometry);
        bool IsSharingEdge(IGeometry otherGeometry);
        #endregion
    }
}
