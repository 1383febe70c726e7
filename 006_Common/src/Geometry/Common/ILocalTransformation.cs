/*
 * Maps a geometry from global to local coordinates using a rotation quaternion and a placement
 * point.
 */
namespace Common.Geometry.Common;

public interface ILocalTransformation<out T>
{
    T TransformGlobalToLocal(Quaternion quaternion, Point3D placement);
}
