/*
 * Declares a closed 2D contour made of a sequence of IEdge, along with its queries. These include
 * point containment with and without the edge, counts of edge connections, area and orientation,
 * statical moment, edge lookup by FEMGuid, splitting, reversing, conversion to 3D segments and
 * clipping of line segments to its inside.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Models.Dimension.GeometryParts
{
    public interface IContour : IGeometryObject<IContour>, ICloneable<IContour>, ICommonClosedGeometry2D
    {
        #region Properties

        IEnumerable<IEdge> Edges { get; set; }

        #endregion

        int NumberOfGivenEdgeConnectionInContour(Guid selectedEdgeConnection);

        IEnumerable<LineSegment2D> GetLineSegmentOnContour(LineSegment2D lineSegment2DSegment,
            bool includeParallelLineSegmentIntersections);

        Point2D GetMaximumPoint2D(Point2D max1, Point2D max2);
        Point2D GetMinimumPoint2D(Point2D min1, Point2D min2);
        /// <summary>
        /// Each containment test comes in three overloads: a default, an int decimalTolerance and a
        /// double tolerance.
        /// </summary>
        bool IsPointInsideNotOnEdge(Point2D point);
        bool IsPointInsideNotOnEdge(Point2D point, int decimalTolerance);
        bool IsPointInsideNotOnEdge(Point2D point, double tolerance);
        bool IsPointInside(Point2D point);
        bool IsPointInside(Point2D point, int decimalTolerance);
        bool IsPointInside(Point2D point, double tolerance);

        int NumberOfEdgeConnections();

        double Area(); //attached means clockwise
        bool Clockwise();
        /// <summary>
        /// The caller passes a hole flag here. IGeometry.GetStaticalMoment takes no such flag.
        /// </summary>
        Point2D StaticalMoment(bool hole);
        bool IsCircle();
        IEdge GetEdge(Guid FEMGuid);

        /// <summary>
        /// Returns the concrete Contour type rather than IContour.
        /// </summary>
        Contour SplitContour(IEnumerable<IEdge> edges);

        void ChangeDirection();

        /// <summary>
        /// There are two 3D conversions: one takes an explicit origin and X and Y axes, the other
        /// takes an element definition typed by a cover mark.
        /// </summary>
        IEnumerable<LineSegment3D> ConvertTo3DLineSegments(Point3D origin, Point3D xAxis, Point3D yAxis);

        IEnumerable<LineSegment3D> ConvertTo3DLineSegments(IElementDefinition<ICoverMark> elementDefinition);
        /// <summary>
        /// The three clipping methods take the same ILineSegment2DExtension argument and return
        /// plain LineSegment2D sequences.
        /// </summary>
        IEnumerable<LineSegment2D> GetLineSegmentsInside(ILineSegment2DExtension lineSegment2D);

        IEnumerable<LineSegment2D> GetLineSegmentsInsideExcludingOnEdge(ILineSegment2DExtension lineSegment2D);
        IEnumerable<LineSegment2D> GetLineSegmentsInsideExcludingOnEdgeConnection(ILineSegment2DExtension lineSegment2D);
    }
}
