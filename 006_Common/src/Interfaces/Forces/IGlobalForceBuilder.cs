/*
 * Fluent step that sets a global force vector, given as a Point3D, and returns the next step.
 */
namespace Common.Interfaces.Forces
{
	using global::Common.Geometry;
	using global::Common.InversionOfControl.FluentAPI;

	public interface IGlobalForceBuilder<out TReturn> : IFluentInterface
	{
		TReturn SetGlobalForce(Point3D globalForce);
	}
}
