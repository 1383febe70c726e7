/*
 * Fluent step that sets a moment as a single scalar double.
 */
namespace Common.Interfaces.Forces
{
	using global::Common.InversionOfControl.FluentAPI;

	public interface IMoment2DBuilder<out TReturn> : IFluentInterface
	{
		TReturn SetMoment(double moment);
	}
}
