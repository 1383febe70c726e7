/*
 * Fluent step that reports whether any load is present.
 */
namespace Common.Interfaces.Forces
{
	using global::Common.InversionOfControl.FluentAPI;

	public interface IAnyLoad : IFluentInterface
	{
		bool AnyLoad();
	}
}
