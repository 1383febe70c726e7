/*
 * Declares a placed element with a name, mark and storey Guids, two flags, a Point3D placement and
 * a Quaternion orientation. Its methods convert points between the element's 2D coordinates and
 * 3D, and from its 2D system to another element's.
 */
using System;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using JetBrains.Annotations;

namespace Domain.Models.Dimension.ElementDefinition
{
    public interface IElement : IModel, ICloneable<IElement>, IObjectRotation<IElement>, IPlaneExtension
    {
        string Name { get; set; }
        Guid MarkGuid { get; set; }
        Guid Storey { get; set; }
        bool IsStabilizingElement { get; set; }
        bool IsElementPrinted { get; set; }
        Point3D Placement { get; set; }
        Quaternion Quaternion { get; set; }

        Point3D GetShellCorner(Point3D offsetToShellCorner);
        Point2D GetPlacement2D();
        Point2D TransformToOtherLocal2DSystem(Point2D point, IElement element);
        /// <summary>
        /// Get3DLocation has overloads for a point, a box and a line segment. Get2DLocation
        /// converts only a point, in the opposite direction.
        /// </summary>
        Point3D Get3DLocation(Point2D point);

        BoundingBox3D Get3DLocation(BoundingBox2D box);
        LineSegment3D Get3DLocation(LineSegment2D lineSegment2D);
        Point2D Get2DLocation(Point3D point);
    }
}
