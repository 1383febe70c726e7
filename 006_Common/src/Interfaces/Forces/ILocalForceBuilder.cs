/*
 * Fluent step that sets a local force vector, given as a Point3D, and returns the next step.
 */
namespace Common.Interfaces.Forces
{
	using global::Common.Geometry;
	using global::Common.InversionOfControl.FluentAPI;

	public interface ILocalForceBuilder<out TReturn> : IFluentInterface
	{
		TReturn SetLocalForce(Point3D localForce);
	}
}
