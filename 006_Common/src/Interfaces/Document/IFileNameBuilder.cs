/*
 * Fluent step that sets a file name and returns the next builder.
 */
namespace Common.Interfaces.Document
{
	using global::Common.InversionOfControl.FluentAPI;

	public interface IFileNameBuilder<out TBuilder> : IFluentInterface
	{
		TBuilder FileName(string fileName);
	}
}
