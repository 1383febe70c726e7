/*
 * Tests an object against a BoundingBox2D for intersection or containment.
 */
namespace Common.Geometry.Common;

public interface IBox2D
{
    bool IsIntersecting(BoundingBox2D box);
    bool IsInsideBox(BoundingBox2D box);
}
