/*
 * Edits a weighted graph by integer vertex, chaining each change, then builds the result from a
 * start vertex.
 */
namespace Common.Optimization.BellManFord.Builder
{
	using System.Linq;

	public interface IGraphBuilder<out TReturn>
	{
		IGraphBuilder<TReturn> AddEdge(int from, int to, double cost);

		IGraphBuilder<TReturn> RemoveEdge(int from, int to);

		IGraphBuilder<TReturn> RemoveEdgesFrom(int from);

		IGraphBuilder<TReturn> RemoveEdgesTo(int to);

		TReturn Build(int from);
	}
}
