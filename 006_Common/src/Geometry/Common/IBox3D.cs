/*
 * Gives an object's BoundingBox3D and tests it for intersection or containment, optionally with a
 * decimal-place tolerance.
 */
namespace Common.Geometry.Common;

public interface IBox3D
{
    BoundingBox3D GetBoundingBox3D();
    bool IsIntersecting(BoundingBox3D box);
    bool IsIntersecting(BoundingBox3D box, int decimalTolerance);
    bool IsInsideBox(BoundingBox3D box);
    bool IsInsideBox(BoundingBox3D box, int decimalTolerance);
}
