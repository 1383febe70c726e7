/*
 * Builds a LineSegment1D from two coordinates, and the second call builds it.
 */
using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment1D
{
    using Math = System.Math;
    internal sealed class LineSegmentBuilder : LineSegment1D.ILineSegment1DBuilder, IFluentInterface
    {
        private double point1;


        public LineSegment1D.IPoint2Builder Point1(double x)
        {
            this.point1 = x;
            return this;
        }

        public Geometry.LineSegment1D Point2(double point2)
        {
            // Points closer than 10⁻⁹ are rejected. For example, 1.0 and 1.0000000001 differ by
            // 10⁻¹⁰, so they throw.
            if (Math.Pow(10, -9) < Math.Abs(this.point1 - point2))
                return new Geometry.LineSegment1D(this.point1, point2);

            string errorMessage = $"A line segment cannot consist of two equal points point1={this.point1} & point2={point2}";
            IoC.Logger.Warn(errorMessage);
            throw new Exception(errorMessage);
        }
    }
}
