/*
 * Fluent step that sets a path and returns the builder.
 */
namespace Common.Interfaces.Document
{
	public interface IPathBuilder<out TBuilder>
	{
		TBuilder SetPath(string path);
	}
}
