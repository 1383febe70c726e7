/*
 * Declares a model element paired with a typed mark, together with the geometry it answers: plane
 * membership, intersections, 2D/3D transforms, bounding boxes, weight and centre of gravity. TMark
 * is declared out, so an IElementDefinition<ISlabMark> can be used where an
 * IElementDefinition<IElementMark> is expected. Rotation and cloning come from the inherited
 * interfaces and return definitions with the same TMark.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using System.Collections.Generic;
using Domain.Models.Dimension.Storey;

namespace Domain.Services.Element
{
    // Inside Domain.Services the name Plane is also the namespace Domain.Services.Plane.
    using Plane = global::Common.Geometry.Plane;
    public interface IElementDefinition<out TMark> :
        IPlaneExtension,
        IBox3DExtension,
        IObjectRotation<IElementDefinition<TMark>>,
        ICloneable<IElementDefinition<TMark>>
        where TMark : IElementMark
    {
        /// <summary>
        /// Element has a setter but Mark does not, because an out type parameter cannot appear as a
        /// setter's input.
        /// </summary>
        IElement Element { get; set; }
        TMark Mark { get; }

        IStorey GetStorey();

        IMaterial GetMaterial();
        /// <summary>
        /// The three overloads differ only in how tolerance is given: not at all, as an int
        /// decimalTolerance, or as a double tolerance.
        /// </summary>
        bool IsOnPlane(Plane plane);
        bool IsOnPlane(Plane plane, int decimalTolerance);
        bool IsOnPlane(Plane plane, double tolerance);

        bool HasSection();
        bool HasMaterial();
        bool HasThickness();

        double GetWeight();
        Point3D GetCenterOfGravity();

        /// <summary>
        /// Neither cast constrains T relative to TMark, so both can move to a sibling or narrower
        /// mark type.
        /// </summary>
        T CastMark<T>() where T : IElementMark;
        IElementDefinition<T> CastElementDefinition<T>() where T : IElementMark;

        IEnumerable<IEdge> GetAllEdges();
        IEnumerable<IEdge> GetEdgesOnIntersectingPoint(Point3D point);
        Point2D GetMinimumPoint2D();
        BoundingBox2D GetBoundingBox2D(Quaternion quaternion);
        Point2D Get2DLocation(Point3D point);
        /// <summary>
        /// Points and segments go from 2D to 3D when converted local-to-global, and from 3D to 2D
        /// when converted global-to-local.
        /// </summary>
        LineSegment3D TransformLocalToGlobal(LineSegment2D lineSegment);
        Point3D TransformLocalToGlobal(Point2D point2D);
        LineSegment2D TransformGlobalToLocal(LineSegment3D lineSegment);
        Point2D TransformGlobalToLocal(Point3D point2D);
        bool IsPointOnElement(Point3D point);
        bool IsPointInsideElement(Point3D point);
        /// <summary>
        /// Only the IsIntersectingElement forms have a variant without a tolerance;
        /// GetIntersectingPoint and GetIntersectingPoints always take one.
        /// </summary>
        bool IsIntersectingElement(Line3D line);
        bool IsIntersectingElement(Line3D line, double tolerance);
        bool IsIntersectingElement(LineSegment3D lineSegment);
        bool IsIntersectingElement(LineSegment3D lineSegment, double tolerance);
        Point3D GetIntersectingPoint(Line3D line, double tolerance);
        Point3D GetIntersectingPoint(LineSegment3D lineSegment, double tolerance);
        IEnumerable<Point3D> GetIntersectingPoints(LineSegment3D lineSegment, double tolerance);
        bool IsLineIntersectingInPlane(LineSegment3D lineSegment);

        Point3D Get3DPointAtPlacement(double placement);
        LineSegment3D GetBarLineSegment3D();
        string GetStringIdentifier();
        int GetIdentifierIndex();
        void RecalculateBoundingBoxes();
    }
}
