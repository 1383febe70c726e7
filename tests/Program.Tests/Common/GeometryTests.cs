using System;
using System.Linq;
using Common.Geometry;
using Common.Geometry.Builder;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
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

        /// <summary>
        /// A plate edge that is an arc or circle around (5, 3), the arc running from -45 to 45
        /// degrees as a mirrored arc does: a point on it counts as on the edge, one off it does not.
        /// </summary>
        [Fact]
        public void APointOnAnArcAwayFromTheOriginAndAcrossAngleZeroIsOnTheEdge()
        {
            var arc = new Edge { EdgeType = EdgeType.Arc, Points = { new Point2D(5, 3) }, Radius = 2, StartAngle = -Math.PI / 4, EndAngle = Math.PI / 4 };
            var circle = new Edge { EdgeType = EdgeType.Circle, Points = { new Point2D(5, 3) }, Radius = 2 };
            var below = new Point2D(5 + 2 * Math.Cos(-Math.PI / 8), 3 + 2 * Math.Sin(-Math.PI / 8));

            Assert.True(arc.IsPointOnEdge(below));
            Assert.True(arc.IsPointOnEdge(below, 0.001));
            Assert.False(arc.IsPointOnEdge(new Point2D(3, 3)));
            Assert.True(circle.IsPointOnEdge(new Point2D(3, 3)));
        }

        /// <summary>
        /// A 4 x 4 square with a round hole, mirrored so its outline runs clockwise, under a load of
        /// constant intensity: the hole pulls the centre away from it, as in the unmirrored square.
        /// </summary>
        [Fact]
        public void ARoundHoleMovesTheLoadCentreOfAMirroredOutlineAwayFromIt()
        {
            var corners = new[] { new Point2D(0, 0), new Point2D(4, 0), new Point2D(4, 4), new Point2D(0, 4) };
            var square = new Geometry
            {
                OuterGeometry = new Contour(corners.Select((p, i) => (IEdge)new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(p), new Point2D(corners[(i + 1) % 4]) } }).ToList()),
                Holes = new[] { new Contour(new IEdge[] { new Edge { EdgeType = EdgeType.Circle, Points = { new Point2D(1, 2) }, Radius = 1 } }.ToList()) }
            };
            var plane = GeometryBuilder.Plane().PointOnPlane(0, 0, 1).NormalVector(0, 0, 1);

            var center = new global::Domain.Mathematics.Volume.Volume().GetCenterOfVolume(square.MirrorX(), plane);

            Assert.Equal(-(32 - Math.PI) / (16 - Math.PI), center.X, 6);
            Assert.Equal(2, center.Y, 6);
        }

        /// <summary>
        /// A notch from the top side of a 4 x 4 outline whose floor is a half circle bulging up: the
        /// opening the drawings fill is the whole notch above the half circle.
        /// </summary>
        [Fact]
        public void ANotchWithAHalfRoundFloorIsOneOpeningDownToTheWholeArc()
        {
            var outline = new Contour(new IEdge[]
            {
                new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(0, 0), new Point2D(4, 0) } },
                new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(4, 0), new Point2D(4, 4) } },
                new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(4, 4), new Point2D(3, 4) } },
                new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(3, 4), new Point2D(3, 1) } },
                new Edge { EdgeType = EdgeType.Arc, Points = { new Point2D(2, 1) }, Radius = 1, StartAngle = 0, EndAngle = Math.PI },
                new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(1, 1), new Point2D(1, 4) } },
                new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(1, 4), new Point2D(0, 4) } },
                new Edge { EdgeType = EdgeType.Line, Points = { new Point2D(0, 4), new Point2D(0, 0) } }
            }.ToList());

            var opening = new Geometry { OuterGeometry = outline }.GetOuterGeometryOpeningContours().Single();

            Assert.Equal(6 - Math.PI / 2, opening.Area(), 3);
        }

        /// <summary>
        /// A quarter turn about Y (left along Z, forward along -X), started from a first axis that
        /// is not of unit length: left, up or forward first, it is the same unit rotation.
        /// </summary>
        [Fact]
        public void AFirstAxisOfAnyLengthGivesTheSameRotation()
        {
            var quarterTurn = new Quaternion(Math.Cos(Math.PI / 4), 0, -Math.Sin(Math.PI / 4), 0);

            Assert.True(Quaternion.NewQuaternion().LeftVector(0, 0, 3).UpVector(0, 1, 0).Equals(quarterTurn));
            Assert.True(Quaternion.NewQuaternion().UpVector(0, 3, 0).ForwardVector(-1, 0, 0).Equals(quarterTurn));
            Assert.True(Quaternion.NewQuaternion().ForwardVector(-3, 0, 0).UpVector(0, 1, 0).Equals(quarterTurn));
        }

        /// <summary>
        /// A ray across the line of a segment from (0, 0) to (2, 0): through it at x = 1 it meets the
        /// segment, past its end at x = 5 it does not.
        /// </summary>
        [Fact]
        public void ARayMeetsASegmentOnlyBetweenItsEnds()
        {
            var segment = GeometryBuilder.LineSegment2D().Point1(0, 0).Point2(2, 0);

            Assert.True(GeometryBuilder.LineRay().Point(1, 1).Direction(0, -1).IsIntersecting(segment).ToleranceDefault());
            Assert.False(GeometryBuilder.LineRay().Point(5, 1).Direction(0, -1).IsIntersecting(segment).ToleranceDefault());
        }

        /// <summary>
        /// Two segments along X, 1 m long, whose ends lie 0.0004 apart, are equal at a tolerance of
        /// 0.001 whichever way the second runs.
        /// </summary>
        [Fact]
        public void SegmentsWithinToleranceAreEqualInEitherDirection()
        {
            var comparer = new global::Common.Geometry.EqualityComparer.LineSegment3DIgnoreDirectionComparer(3);
            var segment = GeometryBuilder.LineSegment3D().Point1(0, 0, 0).Point2(1, 0, 0);

            Assert.True(comparer.Equals(segment, GeometryBuilder.LineSegment3D().Point1(0, 0, 0).Point2(1, 0.0004, 0)));
            Assert.True(comparer.Equals(segment, GeometryBuilder.LineSegment3D().Point1(1, 0.0004, 0).Point2(0, 0, 0)));
        }
    }
}
