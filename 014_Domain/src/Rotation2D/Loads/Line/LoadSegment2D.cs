using System;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.Settings;

namespace Domain.Rotation2D.Loads.Line
{
    /// <summary>
    /// A load per unit length that varies linearly from its start value at the location's start
    /// point to its end value at the end point. It shares the location it was built with, so the
    /// values follow when the location's point order is fixed afterwards (the callers swap the
    /// values before that).
    /// Written from its callers (NormalLineLoad2D, ReactionShearLoad2D, the 2D load tables).
    /// </summary>
    public class LoadSegment2D : IEquatable<LoadSegment2D>
    {
        private readonly IDecimalSettings decimalSettings;

        private readonly Location2D location;

        private double startValue;

        private double endValue;

        public LoadSegment2D(IDecimalSettings decimalSettings, double startValue, double endValue, Location2D location)
        {
            this.decimalSettings = decimalSettings;
            this.startValue = startValue;
            this.endValue = endValue;
            this.location = location;
        }

        public double GetStartValue() => startValue;

        public double GetEndValue() => endValue;

        public Point2D GetStartPoint() => location.GetStartPoint();

        public Point2D GetEndPoint() => location.GetEndPoint();

        public LineSegment2D GetLineSegment() => location.GetLineSegment();

        public bool AnyLoad() => AnyLoad(decimalSettings.Values());

        public bool AnyLoad(int decimals)
        {
            return Math.Pow(10, -decimals) < Math.Abs(startValue) || Math.Pow(10, -decimals) < Math.Abs(endValue);
        }

        public bool IsForceConstant() => IsForceConstant(decimalSettings.Values());

        public bool IsForceConstant(int decimals) => Math.Abs(startValue - endValue) < Math.Pow(10, -decimals);

        public double GetAverage() => (startValue + endValue) / 2;

        public double GetAverageAbsolute() => Math.Abs(GetAverage());

        /// <summary>
        /// The area under the load along the segment.
        /// </summary>
        public double GetResultant() => GetAverage() * location.GetLength();

        public double GetResultantAbsolute() => Math.Abs(GetResultant());

        /// <summary>
        /// The value at a point on the segment, found by linear interpolation; a point off the
        /// segment (to decimalTolerance) carries no load.
        /// </summary>
        public double GetLoadAtPoint(Point2D point, int decimalTolerance)
        {
            if (!location.IsOnSegment(point, decimalTolerance))
            {
                return 0;
            }

            var length = location.GetLength();
            if (length < Math.Pow(10, -decimalTolerance))
            {
                return startValue;
            }

            var distance = new Point2D(location.GetStartPoint(), point).GetLength();
            return startValue + (endValue - startValue) * Math.Min(1, distance / length);
        }

        /// <summary>
        /// Where the resultant acts: the centroid of the trapezoid under the load, measured from
        /// the start point; the middle of the segment when the values cancel.
        /// </summary>
        public Point2D GetResultantLocation()
        {
            var sum = startValue + endValue;
            var fraction = Math.Abs(sum) < Math.Pow(10, -12) ? 0.5 : (startValue + 2 * endValue) / (3 * sum);
            return location.GetStartPoint().DeepCopy().Add(new Point2D(location.GetStartPoint(), location.GetEndPoint()).Scale(fraction));
        }

        /// <summary>
        /// Turns the load round: both values change sign.
        /// </summary>
        public LoadSegment2D SwitchDirection()
        {
            startValue = -startValue;
            endValue = -endValue;
            return this;
        }

        public bool Equals(LoadSegment2D other)
        {
            if (other == null)
            {
                return false;
            }

            var tolerance = Math.Pow(10, -decimalSettings.Values());
            return Math.Abs(startValue - other.GetStartValue()) < tolerance && Math.Abs(endValue - other.GetEndValue()) < tolerance;
        }

        public LoadSegment2D DeepCopy() => new LoadSegment2D(decimalSettings, startValue, endValue, location);
    }
}
