/*
 * Declares intersection of a shape with a LineSegment2D, returning points. It has a default
 * overload and a tolerance overload.
 */
using System.Collections.Generic;
using Common.Geometry;
using JetBrains.Annotations;

namespace Domain.Models.Dimension.GeometryParts
{
    public interface ILineSegmentExtensions
    {
        IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D);

        IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D, [UsedImplicitly] double tolerance);
    }
}
