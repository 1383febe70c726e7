/*
 * Sets a location of type Point2D or a subtype, and returns the builder.
 */
namespace Common.Interfaces.Geometry.Builder
{
	using global::Common.Geometry;

	public interface ISetLocationBuilder<out TBuilder, in TValue>
		where TValue : Point2D
	{
		TBuilder SetLocation(TValue location);
	}
}
