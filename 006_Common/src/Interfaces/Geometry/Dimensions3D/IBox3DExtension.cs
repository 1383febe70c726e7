/*
 * Gives the implementer's bounding box in three dimensions.
 */
namespace Common.Interfaces.Geometry.Dimensions3D
{
	using global::Common.Geometry;

	public interface IBox3DExtension
	{
		BoundingBox3D GetBoundingBox3D();
	}
}
