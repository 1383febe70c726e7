/*
 * Internal contract that relates a segment to points as 1D double positions and rebuilds a segment
 * from two positions.
 */
namespace Common.Geometry.LineSegmentOperations
{
	using System.Collections.Generic;

	internal interface ILineSegmentPoint<out TLineSegment>
	{
		LineSegment1D GetLineSegment();

		List<double> GetPoints(double tolerance);

		IEnumerable<double> DistanceToPoints();

		TLineSegment ToLineSegment(double point1, double point2);
	}
}
