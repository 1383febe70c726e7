/*
 * Fluent step that sets a force vector given as a Point3D.
 */
namespace Common.Interfaces.Forces
{
	using global::Common.Geometry;
	using global::Common.InversionOfControl.FluentAPI;

	public interface IForceBuilder<out TReturn> : IFluentInterface
	{
		TReturn SetForce(Point3D force);
	}
}
