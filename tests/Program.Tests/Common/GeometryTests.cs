using System;
using Common.Geometry;
using Common.Geometry.Builder;
using Xunit;

namespace Program.Tests.Common
{
    /// <summary>
    /// The 2D and 3D geometry the drawings and the model are built from, through the fluent
    /// GeometryBuilder the program uses.
    /// </summary>
    public class GeometryTests
    {
        [Fact]
        public void CrossingLinesMeetAtTheirIntersection()
        {
            var rising = GeometryBuilder.Line().StartPoint(0, 0).Direction(1, 1);
            var falling = GeometryBuilder.Line().StartPoint(0, 2).EndPoint(2, 0);

            var point = rising.GetIntersection(falling).ToleranceDefault();

            Assert.Equal(1, point.X, 9);
            Assert.Equal(1, point.Y, 9);
        }

        [Fact]
        public void PointInsideAndOutsideASquareOutlineByRayCounting()
        {
            var square = GeometryBuilder.Geometry()
                .Add(GeometryBuilder.LineSegment2D().Point1(0, 0).Point2(4, 0))
                .Add(GeometryBuilder.LineSegment2D().Point1(4, 0).Point2(4, 4))
                .Add(GeometryBuilder.LineSegment2D().Point1(4, 4).Point2(0, 4))
                .Add(GeometryBuilder.LineSegment2D().Point1(0, 4).Point2(0, 0));

            Assert.True(square.IsInside(new Point2D(1, 3)).ToleranceDefault());
            Assert.False(square.IsInside(new Point2D(5, 1)).ToleranceDefault());
        }

        [Fact]
        public void ClockwiseArcTakesTheComplementarySpan()
        {
            var arc = GeometryBuilder.Arc().Center(0, 0).Radius(2).Clockwise().StartAngle(0).EndAngle(Math.PI / 2);

            Assert.Equal(0, arc.StartAngle, 9);
            Assert.Equal(-3 * Math.PI / 2, arc.EndAngle, 9);
        }

        [Fact]
        public void TwoPlanesCrossAlongTheCommonLine()
        {
            var floor = GeometryBuilder.Plane().PointOnPlane(0, 0, 0).NormalVector(0, 0, 1);
            var wall = GeometryBuilder.Plane().PointOnPlane(3, 0, 0).NormalVector(1, 0, 0);

            var line = floor.GetLineIntersectingPlanes(wall);

            Assert.Equal(0, line.DistanceToPoint(new Point3D(3, 7, 0)), 9);
            Assert.Equal(1, line.DistanceToPoint(new Point3D(3, 0, 1)), 9);
        }

        [Fact]
        public void ParallelPlanesHaveNoCommonLine()
        {
            var floor = GeometryBuilder.Plane().PointOnPlane(0, 0, 0).NormalVector(0, 0, 1);
            var ceiling = GeometryBuilder.Plane().PointOnPlane(0, 0, 3).NormalVector(0, 0, 1);

            Assert.Null(floor.GetLineIntersectingPlanes(ceiling));
        }
    }
}
