using System;
using Common.Geometry;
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
    }
}
