/*
 * Fluent step that selects everything and returns the next step.
 */
namespace Common.InversionOfControl.FluentAPI
{
	public interface ISelectAll<out T> : IFluentInterface
	{
		T SelectAll();
	}
}
