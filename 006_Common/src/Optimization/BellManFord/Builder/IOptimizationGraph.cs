/*
 * Graph that is its own builder: Build returns the graph, whose queries give minimum costs, edges,
 * the cost to a vertex and a path order.
 */
namespace Common.Optimization.BellManFord.Builder
{
	using System.Collections.Generic;
	using BellmanFord;

	public interface IOptimizationGraph : IGraphBuilder<IOptimizationGraph>
	{
		Dictionary<int, double> GetMinimumCost();

		IList<Path> GetEdges();

		double GetCostToIndex(int toVertex);

		IList<int> PathOrder(int to);
	}
}
