using System;
using System.Linq;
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
        public void AnArcAcrossTheZeroAngleReachesItsRadiusInTheBox()
        {
            var arc = GeometryBuilder.Arc().Center(0, 0).Radius(2).CounterClockwise().StartAngle(-0.3).EndAngle(0.5);

            Assert.Equal(2, arc.GetBoundingBox2D().MaximumPoint.X, 9);
        }

        [Fact]
        public void AQuarterArcSplitsIntoTenDegreeChordsLikeACircle()
        {
            var arc = GeometryBuilder.Arc().Center(0, 0).Radius(2).CounterClockwise().StartAngle(0).EndAngle(Math.PI / 2);

            Assert.Equal(9, arc.SplitToLineSegments().Count());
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

        [Fact]
        public void SegmentsCrossingInSpaceAreNoDistanceApart()
        {
            var first = GeometryBuilder.LineSegment3D().Point1(0.1, 0.2, 0.3).Point2(2.7, 1.9, 1.1);
            var crossing = new Point3D(1.14, 0.88, 0.62);
            var second = GeometryBuilder.LineSegment3D().Point1(crossing.X - 0.21, crossing.Y + 0.77, crossing.Z - 0.49)
                .Point2(crossing.X + 0.27, crossing.Y - 0.99, crossing.Z + 0.63);

            Assert.Equal(0, first.DistanceToLineSegment(second), 6);
        }

        [Fact]
        public void CollinearSegmentsChainOnBothSidesOfTheFirst()
        {
            var first = GeometryBuilder.LineSegment3D().Point1(2, 0, 0).Point2(3, 0, 0);
            var others = new[]
            {
                GeometryBuilder.LineSegment3D().Point1(0, 0, 0).Point2(1, 0, 0),
                GeometryBuilder.LineSegment3D().Point1(1, 0, 0).Point2(2, 0, 0),
                GeometryBuilder.LineSegment3D().Point1(3, 0, 0).Point2(4, 0, 0)
            };

            Assert.Equal(4, first.GetContinuously(others).ToleranceDefault().Count());
        }

        [Fact]
        public void ARotationIsNoAngleAwayFromItself()
        {
            var rotation = new Quaternion(Math.Cos(Math.PI / 120), 0, 0, Math.Sin(Math.PI / 120));

            Assert.Equal(0, rotation.AngleBetweenQuaternion(rotation.DeepCopy()), 6);
        }
    }
}
