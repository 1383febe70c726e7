/*
 * Specialises the generic load contract for 3D surface loads, with itself as T, and pairs a
 * Geometry with a Placement, a Quaternion and a local intensity plane. It adds conversion of local
 * 2D points to global 3D, lookups of extreme intensity, and set operations against other surface
 * loads that return either one load or a sequence.
 */
using System.Collections.Generic;
using Domain.Interfaces;
using Domain.Models.Dimension.GeometryParts;
using Common.Enum;
using Common.Geometry;
using Common.FileManagement;
using Common.Interfaces;
using Common.Interfaces.Geometry.Dimensions3D;
using IGeometry = Domain.Models.Dimension.GeometryParts.IGeometry;
using Point3D = Common.Geometry.Point3D;

namespace Domain.Models.Dimension.Loads.SurfaceLoad
{
    public interface ISurfaceLoad3D : ILoadGeneric<ISurfaceLoad3D>, ISurfaceLoad<Point3D>, IPlaneExtension
    {
        IGeometry Geometry { get; set; }

        Point3D Placement { get; set; }
        /// <summary>
        /// The new modifier hides an inherited Quaternion member. Access through a base interface
        /// reaches that member, not this one.
        /// </summary>
        new Quaternion Quaternion { get; set; }

        Plane LocalLoadIntensityPlane { get; set; }
        Point3D LocalToGlobal(Point2D point);
        Point3D GetMinimumLoadIntensityPoint();
        Point3D GetMaximumLoadIntensityPoint();
        double GetMaximumIntensityInDirection(DirectionEnum direction);
        double GetMinimumIntensityInDirection(DirectionEnum direction);

        IEnumerable<ISurfaceLoad3D> Merge(ISurfaceLoad3D otherSurfaceLoad);
        /// <summary>
        /// There are two Union overloads, one taking a single load and one taking a list, and both
        /// return one load, unlike Merge, Intersection, Subtract and ExcludedOr.
        /// </summary>
        ISurfaceLoad3D Union(ISurfaceLoad3D otherSurfaceLoad);
        ISurfaceLoad3D Union(List<ISurfaceLoad3D> otherSurfaceLoads);
        IEnumerable<ISurfaceLoad3D> Intersection(ISurfaceLoad3D otherSurfaceLoad);
        IEnumerable<ISurfaceLoad3D> Subtract(ISurfaceLoad3D otherSurfaceLoad);
        IEnumerable<ISurfaceLoad3D> ExcludedOr(ISurfaceLoad3D otherSurfaceLoad);
        bool IsIntersecting(ISurfaceLoad3D otherSurfaceLoad);
        bool IsOverlapping(ISurfaceLoad3D otherSurfaceLoad);
        IGeometry GetGlobalGeometry();
    }
}
