/*
 * Checks whether a geometry lies on a plane, optionally with a decimal-place tolerance.
 */
namespace Common.Geometry.Common;

public interface IPlaneChecks
{
    bool IsOnPlane(Plane plane);
    bool IsOnPlane(Plane plane, int decimalTolerance);
}
