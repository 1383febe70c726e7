/*
 * Sets a numeric offset and returns the builder for chaining.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface IOffsetBuilder<out TBuilder>
	{
		TBuilder SetOffset(double offset);
	}
}
