/*
 * Internal contract for treating segments as positions along one shared line. Segments and points
 * are mapped to a single double coordinate and back, with the two TransformPoint overloads running
 * in opposite directions.
 */
namespace Common.Geometry.LineSegmentOperations
{
	using System.Collections.Generic;
	using Common;
	using global::Common.Geometry;
	using global::Common.Interfaces;
	using global::Common.Interfaces.Geometry.Dimensions3D;
	using global::Common.Interfaces.Math;
	using global::Common.Math;

	internal interface ILineSegmentParallel<TLineSegment, TPoint>
	{
		List<LineSegment1D> GetLineSegments(double tolerance);

		TPoint GetNonParallelLineIntersection(TLineSegment lineSegment);

		List<TLineSegment> GetOriginals();

		List<double> GetPoints1D();

		TLineSegment TransformLineSegment(LineSegment1D lineSegments1D);

		bool OnLine(TPoint point, double tolerance);

		IEnumerable<TLineSegment> TransformLineSegments(IEnumerable<LineSegment1D> lineSegments1D);

		TPoint TransformPoint(double point);

		double TransformPoint(TPoint point);
	}
}
