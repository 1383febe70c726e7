/*
 * Rotates by a quaternion and returns a result of type T.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface IObjectRotation<out T>
	{
		T Rotate(Quaternion quaternion);
	}
}
