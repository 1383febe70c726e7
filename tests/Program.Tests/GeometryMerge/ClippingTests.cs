using System.Collections.Generic;
using System.Linq;
using GeometryMerge.Clipping;
using GeometryMerge.Geometry;
using GeometryMerge.Region;
using Xunit;

namespace Program.Tests.GeometryMerge
{
    /// <summary>
    /// Two overlapping 2 x 2 squares, built the way Domain's ToClippingConverter builds them: the
    /// primary, an empty first secondary region, then the other geometry as a further region.
    /// </summary>
    public class ClippingTests
    {
        private static IClipping TwoOverlappingSquares()
        {
            IShapeBuilder<ISecondaryRegion> primary = new GeometryBuilder().Tolerance(0.001);
            primary.AddPoints(new List<(double X, double Y)> { (0, 0), (2, 0), (2, 2), (0, 2) });
            var clipping = primary.Build().SecondRegion().Build();
            return clipping.AddAnotherRegion()
                .AddPoints(new List<(double X, double Y)> { (1, 1), (3, 1), (3, 3), (1, 3) })
                .Build();
        }

        [Fact]
        public void UnionOfTwoOverlappingSquaresIsOneOutlineOfTheirCombinedArea()
        {
            var union = TwoOverlappingSquares().UnionCascaded();

            Assert.Equal(7.0, union.Area(), 6);
            var points = union.OuterGeometry().GetPoints();
            Assert.Equal(8, points.Count);
            Assert.Contains(points, p => System.Math.Abs(p.X - 3) < 1e-9 && System.Math.Abs(p.Y - 3) < 1e-9);
            Assert.Empty(union.Holes());
        }

        [Fact]
        public void SubtractingTheSecondSquareLeavesTheLShapedRest()
        {
            var rest = TwoOverlappingSquares().Subtract();

            Assert.Equal(3.0, rest.Sum(r => r.Area()), 6);
            Assert.Equal(6, rest.Single().OuterGeometry().GetPoints().Count);
        }
    }
}
