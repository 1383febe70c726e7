/*
 * Filters collections of planes or quaternions. It removes duplicate planes, optionally within a
 * decimal tolerance, keeps quaternions whose forward vectors are unique up to being parallel, and
 * picks out horizontal or vertical planes.
 */
using System.Collections.Generic;

namespace Common.Geometry.Common;

public interface IPlaneManager
{
    IEnumerable<Quaternion> GetQuaternionsWithUniqueParallelForwardVector(IEnumerable<Quaternion> planes);
    IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes);
    IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes, int decimalTolerance);
    IEnumerable<Plane> GetHorizontalPlanes(IEnumerable<Plane> planes);
    IEnumerable<Plane> GetVerticalPlanes(IEnumerable<Plane> planes);
}
