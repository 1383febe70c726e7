/*
 * Gives the implementer's bounding box in two dimensions.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface IBox2DExtension
	{
		BoundingBox2D GetBoundingBox2D();
	}
}
