using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Rotation2D.Loads.Line;
using Common.InversionOfControl.Base;
using Domain.Settings;
using Xunit;

namespace Program.Tests.Domain
{
    /// <summary>
    /// A line load put on a plane for the load drawings and tables, with the program's decimal
    /// settings from its composition root.
    /// </summary>
    public class LineLoad2DTests
    {
        [Fact]
        public void ALoadGivenEndFirstIsTurnedAndItsResultantIsTheTrapezoidArea()
        {
            Start.TheProgram.Start();
            var load = new NormalLineLoad2D(IoC.Get<IDecimalSettings>(), new Point2D(3, 0), new Point2D(0, 0), 2, 4, Guid.Empty);

            // The points are put in fixed order; the values swap and change sign with them.
            Assert.True(load.GetStartPoint().Equals(new Point2D(0, 0), 6));
            Assert.Equal(-4, load.GetStartValue());
            Assert.Equal(-2, load.GetEndValue());

            Assert.Equal(-3, load.GetLoadAtPoint(new Point2D(1.5, 0)), 6);
            Assert.Equal(-9, load.GetResultantBetweenPoints(new Point2D(0, 0), new Point2D(3, 0), 2), 6);
            Assert.Equal(-9, load.GetResultant(), 6);
            // Beside the segment, beyond its end, the end value holds.
            Assert.Equal(-2, load.GetLoadClosestToPoint(new Point2D(5, 1)), 6);
        }
            /// <summary>
        /// A load rising from -2 to 2 along 3 m sums to nothing but still turns: its moment is the
        /// couple of its two halves, both as a 3D line load and as a result distribution.
        /// </summary>
        [Fact]
        public void ALoadWhoseEndsCancelHasNoResultantButStillTurns()
        {
            var lineLoad = new LineLoad3D
            {
                LoadType = LoadType.Force, Start = new Point3D(0, 0, 0), End = new Point3D(3, 0, 0),
                StartValue = 2, EndValue = -2, Direction = new Point3D(0, 0, -1)
            };

            Assert.True(lineLoad.GetMomentAroundPoint(new Point3D(1, 0, 0)).Equals(new Point3D(0, -3, 0), 6));
            Assert.Equal(-3, new LineDistribution(0, 2, 3, -2).GetResultantMoment(), 6);
        }

        /// <summary>
        /// A load rising from 0 to 4 along 4 m with its stretch from 1 m to 2 m taken out: each
        /// remaining part carries the load's values at its own ends.
        /// </summary>
        [Fact]
        public void PartsLeftAfterRemovingAMiddleStretchTakeTheValuesAtTheirOwnEnds()
        {
            var lineLoad = new LineLoad3D
            {
                LoadType = LoadType.Force, Start = new Point3D(0, 0, 0), End = new Point3D(4, 0, 0),
                StartValue = 0, EndValue = 4, Direction = new Point3D(0, 0, -1)
            };

            var parts = lineLoad.RemovePartOfLineLoad(LineSegment3D.NewLineSegment().Point1(new Point3D(1, 0, 0)).Point2(new Point3D(2, 0, 0)));

            Assert.Equal(new[] { (0d, 0d, 1d, 1d), (2d, 2d, 4d, 4d) },
                parts.Select(x => (Math.Round(x.Start.X, 6), Math.Round(x.StartValue, 6), Math.Round(x.End.X, 6), Math.Round(x.EndValue, 6))));
        }

        /// <summary>
        /// A sloped piece overlapped by a shorter one is cut where the shorter one starts and ends;
        /// each cut carries the sloped piece's values at its own ends.
        /// </summary>
        [Fact]
        public void MergedPiecesTakeTheSlopedValuesAtTheirOwnEnds()
        {
            var merged = new ForceDistribution().MergeLineDistribution(new List<ILineDistribution>
            {
                new LineDistribution(0, 0, 4, 4),
                new LineDistribution(1, 1, 2, 1)
            });

            Assert.Equal(new[] { (0d, 0d, 1d, 1d), (1d, 2d, 2d, 3d), (2d, 2d, 4d, 4d) },
                merged.Select(x => (Math.Round(x.x1, 6), Math.Round(x.y1, 6), Math.Round(x.x2, 6), Math.Round(x.y2, 6))));
        }

        private static SurfaceLoad3D SurfaceLoad(Point3D normal, Point2D placement, Plane intensity, params Point2D[] corners)
        {
            // The quaternion and the placement as the import gives them: the plane's own frame,
            // the load's corner moved to its placement.
            var quaternion = Plane.NewPlane().PointOnPlane(new Point3D()).NormalVector(normal).GetQuaternion();
            return new SurfaceLoad3D
            {
                Guid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = new Point3D(0, 0, -1), Comment = "",
                Geometry = new Geometry { OuterGeometry = new Contour(corners.Select((corner, i) => (IEdge) new Edge
                {
                    Points = new List<Point2D> { corner, corners[(i + 1) % corners.Length] }, EdgeType = EdgeType.Line
                })) },
                Quaternion = quaternion,
                Placement = new Point3D(placement.X, placement.Y, 0).TransformPoint(quaternion),
                LocalLoadIntensityPlane = intensity
            };
        }

        /// <summary>
        /// Two 2 m square loads on a wall, the second placed 1 m along: where they overlap the
        /// intensities add up point by point, each load read in its own frame.
        /// </summary>
        [Fact]
        public void OverlappingSurfaceLoadsAddTheirIntensitiesWhereTheyMeet()
        {
            var wall = new Point3D(0, 1, 0);
            var square = new[] { new Point2D(0, 0), new Point2D(2, 0), new Point2D(2, 2), new Point2D(0, 2) };
            // Intensity 0 at a load's left edge rising 1 per metre, or 3 everywhere.
            Plane Sloped() => Plane.NewPlane().Point1(new Point3D(0, 0, 0)).Point2(new Point3D(1, 0, 1)).Point3(new Point3D(0, 1, 0));
            Plane Constant() => Plane.NewPlane().PointOnPlane(new Point3D(0, 0, 3)).NormalVector(new Point3D(0, 0, 1));

            var overlap = SurfaceLoad(wall, new Point2D(1, 0), Sloped(), square)
                .Intersection(SurfaceLoad(wall, new Point2D(0, 0), Sloped(), square)).Single();
            // The overlap is 1 m by 2 m, from 1 m along the wall, and there the sum rises from 1 to 3.
            var box = overlap.GetGlobalGeometry().OuterGeometry.GetBoundingBox2D();
            Assert.True(box.MinimumPoint.Equals(new Point2D(1, 0), 6) && box.MaximumPoint.Equals(new Point2D(2, 2), 6));
            Assert.Equal(4, overlap.GetResultant(), 6);

            var onConstant = SurfaceLoad(wall, new Point2D(0, 0), Constant(), square)
                .Intersection(SurfaceLoad(wall, new Point2D(1, 0), Sloped(), square)).Single();
            // 3 plus the second load's 0 to 1 over the overlap.
            Assert.Equal(7, onConstant.GetResultant(), 6);
        }

        /// <summary>
        /// A triangle of load with a level base of 1 rising to 4 at its apex: the apex, not the
        /// level base, is the load's maximum.
        /// </summary>
        [Fact]
        public void ASlopedTriangleOfLoadPeaksAtItsApexAboveALevelBase()
        {
            var load = SurfaceLoad(new Point3D(0, 0, 1), new Point2D(0, 0),
                Plane.NewPlane().Point1(new Point3D(0, 0, 1)).Point2(new Point3D(4, 0, 1)).Point3(new Point3D(2, 3, 4)),
                new Point2D(0, 0), new Point2D(4, 0), new Point2D(2, 3));

            Assert.Equal(4, load.GetMaximum(), 6);
            Assert.Equal(1, load.GetMinimum(), 6);
        }
    }
}
