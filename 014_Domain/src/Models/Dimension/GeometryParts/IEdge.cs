/*
 * Declares one boundary piece of a contour. It is typed by EdgeType and described by a point list,
 * arc radius and angles, joined flags for each end, a FEMGuid and an edge connection Guid. Its
 * methods give length and end points, intersections with lines, segments, arcs, circles and other
 * edges, and ray tests from a point. They also cover splitting against other edges, 3D segments
 * and quaternions from an element definition, perpendicular directions at the center, and
 * reversing direction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.Builders.Common;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts.LineRay;
using Domain.Models.Dimension.Mark;
using Domain.Services.Element;

namespace Domain.Models.Dimension.GeometryParts

{
    public interface IEdge : IGeometryObject<IEdge>, ICloneable<IEdge>, ICommonGeometry2D,
        ILine2DExtensions, IDirection<Point2D>, ILineSegment2DExtension, ICommonClosedGeometry2D
    {
        #region Properties

        Guid FEMGuid { get; set; }
        EdgeType EdgeType { get; set; }
        /// <summary>
        /// Points is a plain List, so the setter replaces the whole list while the getter also
        /// allows changes in place.
        /// </summary>
        List<Point2D> Points { get; set; }

        /// <summary>
        /// Arc only
        /// </summary>
        double Radius { get; set; }
        /// <summary>
        /// Measuring only angles against X axis
        /// </summary>
        double StartAngle { get; set; }
        double EndAngle { get; set; }

        bool IsStartPointJoined { get; set; }
        bool IsEndPointJoined { get; set; }

        /// <summary>
        /// This can be used to determine that
        /// In studio: when left type is changed for 
        /// corresponding edges, 
        /// in Point RC: when edges are joined together with same edge type
        /// </summary>
        Guid EdgeConnectionType { get; set; }

        bool MovingLocal { get; set; }

        #endregion Properties

        #region Methods

        double GetLength();
        Point2D GetStartPoint2D();
        Point2D GetEndPoint2D();
        /// <summary>
        /// Takes an orientation and a placement and returns one Point3D sequence.
        /// </summary>
        IEnumerable<Point3D> TransformLocalToGlobal(Quaternion quaternion, Point3D placement);

        /// <summary>
        /// Returns an int rather than a bool. One overload takes an int decimalTolerance and the
        /// other a double tolerance.
        /// </summary>
        int LineRayIsIntersectingEdge(Point2D point, int decimalTolerance);
        int LineRayIsIntersectingEdge(Point2D point, double tolerance);

        IEnumerable<Point2D> GetIntersection(Line2D line);
        IEnumerable<Point2D> GetIntersection(LineSegment2D lineSegment);
        IEnumerable<Point2D> GetIntersections(Arc2D arc);
        IEnumerable<Point2D> GetIntersections(Circle2D circle);
        IEnumerable<Point2D> GetIntersections(IEdge otherEdge);
        /// <summary>
        /// Takes the other edges and a clockwise flag and returns an IEdge sequence.
        /// </summary>
        IEnumerable<IEdge> SplitEdge(IEnumerable<IEdge> edges, bool clockwise);

        #region Is Intersecting

        bool IsIntersecting(LineSegment2D lineSegment2D);
        bool IsIntersecting(Arc2D arc);
        bool IsIntersecting(Circle2D circle);
        bool IsIntersecting(IEdge edge);

        #endregion Is Intersecting
        /// <summary>
        /// Edge connection can only happen by LineSegments
        /// </summary>
        bool IsEdgeConnection();
        /// <summary>
        /// Starts a fluent chain: the returned builder yields IEdgeLineRayOperations.
        /// </summary>
        IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point);

        LineSegment3D GetLineSegment3D(IElementDefinition<IElementMark> element);
        LineSegment3D GetLineSegment3D(Quaternion quaternion, Point3D placement);
        /// <summary>
        /// One overload takes an element with any IElementMark and a clockwise flag. The other
        /// takes an element with a cover mark and no flag.
        /// </summary>
        Quaternion GetQuaternion(IElementDefinition<IElementMark> element, bool isClockwise);
        Quaternion GetQuaternion(IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark> element);
        Point2D GetDirectionPerpendicularCounterClockwiseAtCenter();
        Point2D GetDirectionPerpendicularClockwiseAtCenter();
        /// <summary>
        /// Returns an IEdge rather than void.
        /// </summary>
        IEdge SwitchDirection();
        bool IsEndPoint(Point2D point);
        /// <summary>
        /// The returned Edge3D has the same mark type T as the element definition it was given.
        /// </summary>
        Edge3D<T> ToEdge3D<T>(IElementDefinition<T> elementDefinition) where T : IElementMark;

        #endregion Methods
    }
}
