/*
 * Gives the plane that belongs to the implementer.
 */
namespace Common.Interfaces.Geometry.Dimensions3D
{
	using global::Common.Geometry;

	public interface IPlaneExtension
	{
		Plane GetPlane();
	}
}
