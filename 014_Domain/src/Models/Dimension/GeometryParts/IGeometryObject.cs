/*
 * Serves as the shared base that IContour, IEdge and IGeometry each declare over themselves. It
 * provides transforms that return T: rotation, offset, scaling, mirroring, rounding and change of
 * local system. It also holds unique point sets, on-edge tests and segment intersection. T is
 * covariant.
 */
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.GeometryParts
{
    /// <summary>
    /// Coordinates are in local system, therefore not related to geometry at all
    /// </summary>
    public interface IGeometryObject<out T> : IBox2DExtension, ICenter<Point2D>, ILineSegmentExtensions, ICloneable<T>,
        ICommonClosedGeometry2D
    {
        T Rotate(double angle);

        T Add(Point2D offsetPoint);

        T Subtract(Point2D offset);

        /// <summary>
        /// Because these are HashSets, exactly repeated coordinates appear only once, by the
        /// element type's equality.
        /// </summary>
        HashSet<Point2D> GetUniquePoints();
        HashSet<double> GetUniqueXPoints();
        HashSet<double> GetUniqueYPoints();

        T Scale(double scalingFactor);
        T ScaleToSize(Point2D size);
        bool IsPointOnEdge(Point2D point);

        /// <summary>
        /// One overload has a default tolerance and the other takes an explicit double tolerance.
        /// </summary>
        bool IsPointOnEdge(Point2D point, double tolerance);

        bool IsPointOnEdgeStartOrEndPoint(Point2D point);

        bool IsPointOnEdgeWithEdgeConnection(Point2D point);

        bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point);

        /// <summary>
        /// Takes the current orientation and origin, then the new orientation and origin, and
        /// returns T.
        /// </summary>
        T TransformToOtherLocalSystem(Quaternion current, Point3D currentPoint, Quaternion newRotation, Point3D newPoint);

        bool IsPointOnNotJoinedPoint(Point2D point);

        bool IsLineSegmentIntersecting(LineSegment2D lineSegment, int decimalTolerance);

        bool HasEdgeConnection();
        Point2D GetMaximumSizesXY();
        Point2D GetMinimumSizesXY();

        T MirrorX();
        T MirrorY();

        /// <summary>
        /// Returns T rather than changing in place, like the other transforms here.
        /// </summary>
        T Round(int decimalTolerance);
        IEnumerable<LineSegment2D> ToLineSegments();
    }
}
