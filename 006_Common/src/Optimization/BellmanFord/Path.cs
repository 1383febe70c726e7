namespace Common.Optimization.BellmanFord
{
	/// <summary>
	/// One weighted directed edge of the Bellman-Ford graph, as GetEdges lists them.
	/// </summary>
	public class Path
	{
		public int From { get; set; }

		public int To { get; set; }

		public double Cost { get; set; }
	}
}
