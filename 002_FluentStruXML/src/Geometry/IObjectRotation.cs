/*
 * Rotates an object by a quaternion and returns the result as type T.
 */
namespace Fluent.StruXML.Geometry
{
    public interface IObjectRotation<out T>
    {
        T Rotate(Quaternion quaternion);
    }
}
