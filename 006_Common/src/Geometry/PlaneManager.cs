/*
 * Filters collections of planes and rotations down to representatives. Each public method walks
 * its input once, in order, and keeps an item only when no already-kept item matches it, so the
 * first of each matching group wins. Each result comes back as a new list. Two planes match when
 * their normals are parallel and the new plane's point lies on the kept plane; two rotations match
 * when their forward vectors are parallel. Every item is checked against the whole kept list, so
 * the cost grows with the square of the input size.
 */
using System.Collections.Generic;
using Common.Geometry.Common;

namespace Common.Geometry;

public sealed class PlaneManager : IPlaneManager
{
    public IEnumerable<Quaternion> GetQuaternionsWithUniqueParallelForwardVector(IEnumerable<Quaternion> planes)
    {
        var forwardVectorPlanes = new List<Quaternion>();
        // Rotations whose forward vectors point opposite ways also match, because the 3D parallel
        // test compares the absolute dot product.
        foreach (var plane in planes)
            if (!DirectionExist(plane.GetForwardVector(), forwardVectorPlanes))
                forwardVectorPlanes.Add(plane);

        return forwardVectorPlanes;
    }

    public IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes)
    {
        var uniquePlanes = new List<Plane>();
        foreach (var plane in planes) //look if plane is matching any of existing planes
            if (!PlaneExist(plane, uniquePlanes)) //if the plane is not found, it will be added to list of unique planes
                uniquePlanes.Add(plane);

        return uniquePlanes;
    }

    public IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes, int decimalTolerance)
    {
        var uniquePlanes = new List<Plane>();
        foreach (var plane in planes) //look if plane is matching any of existing planes
            if (!PlaneExist(plane, uniquePlanes, decimalTolerance)) //if the plane is not found, it will be added to list of unique planes
                uniquePlanes.Add(plane);

        return uniquePlanes;
    }

    public IEnumerable<Plane> GetHorizontalPlanes(IEnumerable<Plane> planes)
    {
        return GetUniquePlanes(plane => plane.IsHorizontalPlane(), planes);
    }

    public IEnumerable<Plane> GetVerticalPlanes(IEnumerable<Plane> planes)
    {
        return GetUniquePlanes(plane => plane.IsVerticalPlane(), planes);
    }

    /// <summary>
    /// Shared by the horizontal and vertical filters. The predicate drops non-matching planes
    /// before deduplication, and the normal test here uses nine decimals instead of the default
    /// six.
    /// </summary>
    private static IEnumerable<Plane> GetUniquePlanes(System.Func<Plane, bool> lambda, IEnumerable<Plane> planes)
    {
        var uniqueVerticalPlanes = new List<Plane>();
        foreach (var plane in planes)
        {
            if (lambda(plane))
            {
                if (!PlaneExist(plane, uniqueVerticalPlanes, 9)) uniqueVerticalPlanes.Add(plane);
            }
        }

        return uniqueVerticalPlanes;
    }

    /// <summary>
    /// The point-on-plane test always uses four decimals; only the normal test follows
    /// decimalTolerance. An empty list gives false.
    /// </summary>
    private static bool PlaneExist(Plane planeToCheck, IEnumerable<Plane> planes, int decimalTolerance = 6)
    {
        var planeExists = false;
        foreach (var plane in planes)
        {
            planeExists = plane.IsPlaneParallel(planeToCheck.NormalVector3D, decimalTolerance) &&
                          plane.IsPointOnPlane(planeToCheck.Point, 4);
            if (planeExists)
                break;
        }

        return planeExists;
    }

    private static bool DirectionExist(Point3D planeToCheck, IEnumerable<Quaternion> planes)
    {
        var planeExists = false;
        foreach (var plane in planes)
        {
            planeExists = plane.GetForwardVector().IsParallel(planeToCheck, 9);
            if (planeExists)
                break;
        }

        return planeExists;
    }
}
