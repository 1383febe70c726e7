/*
 * Maps a geometry from local to global coordinates using a rotation quaternion and a placement
 * point.
 */
namespace Common.Geometry.Common;

public interface IGlobalTransformation<out T>
{
    T TransformLocalToGlobal(Quaternion quaternion, Point3D placement);
}
