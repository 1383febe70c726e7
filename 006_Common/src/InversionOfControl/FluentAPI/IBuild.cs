/*
 * Final fluent step that builds and returns T.
 */
namespace Common.InversionOfControl.FluentAPI
{
	public interface IBuild<out T> : IFluentInterface
	{
		T Build();
	}
}
