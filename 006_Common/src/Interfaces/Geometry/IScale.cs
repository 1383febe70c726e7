/*
 * Scales by a single factor and returns a result of type T.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface IScale<out T>
	{
		T Scale(double scaleValue);
	}
}
