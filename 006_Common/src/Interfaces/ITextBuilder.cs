/*
 * Fluent step that sets text from either a string or a double.
 */
namespace Common.Interfaces
{
	using global::Common.InversionOfControl.FluentAPI;

	public interface ITextBuilder<out TBuilder> : IFluentInterface
	{
		TBuilder Text(string text);

		TBuilder Text(double value);
	}
}
