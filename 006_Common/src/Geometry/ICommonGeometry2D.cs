/*
 * Converts a 2D geometry into the ILineRayIntersectionCount form used for intersection queries.
 */
namespace Common.Geometry;

public interface ICommonGeometry2D
{
    ILineRayIntersectionCount ConvertToGeometry2D();
}
