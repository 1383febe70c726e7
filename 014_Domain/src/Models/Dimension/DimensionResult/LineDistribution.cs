/*
 * Describes a load varying linearly from y1 at x1 to y2 at x2. It gives the value at a position,
 * the resultant area, the moment and the centroid, also over a clamped range. The four-argument
 * constructor keeps x1 not greater than x2, which the clamping and interpolation rely on.
 */
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Math;
using Domain.DataTransferObject.DimensionResult;
using System;

namespace Domain.Models.Dimension.DimensionResult
{
    public class LineDistribution : LineDistributionDto, ILineDistribution
    {
        #region Constructors

        public LineDistribution()
        {
        }

        /// <summary>
        /// Reversed input is swapped along with its values, so (3, 8, 1, 2) is stored as x1=1,
        /// y1=2, x2=3, y2=8.
        /// </summary>
        public LineDistribution(double point1, double value1, double point2, double value2)
        {
            if (point1 < point2)
            {
                x1 = point1;
                x2 = point2;
                y1 = value1;
                y2 = value2;
            }
            else
            {
                x1 = point2;
                x2 = point1;
                y1 = value2;
                y2 = value1;
            }
        }

        #endregion Constructors

        #region Methods

        public LineDistributionDto ConvertToDto() => this;

        public double GetCenterX() => (x1 + x2) / 2;

        public double GetMinimumValue() => Math.Min(y1, y2);

        public double GetMaximumValue() => Math.Max(y1, y2);

        public double GetMaximumAbsoluteValue() => Math.Max(Math.Abs(y1), Math.Abs(y2));

        public double GetLength() => x2 - x1;

        public double GetResultant() => GetAverage() * (x2 - x1);

        /// <summary>
        /// Moment about x = 0: x1 times the resultant, plus the first moments of the uniform and
        /// triangular parts about x1. Example: y = 2 on [1,3] gives 4·1 + 4 + 0 = 8, which is
        /// resultant 4 at x = 2.
        /// </summary>
        public double GetResultantMoment() =>
            GetResultant() * x1 + y1 * GetLength() * GetLength() / 2 + (y2 - y1) * GetLength() * GetLength() / 3;

        /// <summary>
        /// Zero-length segments return y1. Otherwise the value is interpolated, including a 1e-4
        /// band past each end, and is 0 further out.
        /// </summary>
        public double GetLoadAt(double x)
        {
            if (Math.Abs(x2 - x1) < 0.00001)
            {
                return y1;
            }

            return x1 - 0.0001 <= x && x <= x2 + 0.0001 ? y1 + (x - x1) * (y2 - y1) / (x2 - x1) : 0;
        }

        public LineSegment2D GetLineSegment2D() =>
            LineSegment2D.NewLineSegment().Point1(new Point2D(x1, 0)).Point2(new Point2D(x2, 0));

        /// <summary>
        /// Ranges touching only within 1e-6 get zero loads. Otherwise the end values come from
        /// GetLoadAt, so an end lying well outside the segment reads 0 rather than being clipped.
        /// </summary>
        public ILineDistribution GetLoadBetween(double start, double end)
        {
            if (x2 <= start + Math.Pow(10, -6) || end <= x1 + Math.Pow(10, -6))
            {
                return new LineDistribution(start, 0, end, 0);
            }

            return new LineDistribution(start, GetLoadAt(start), end, GetLoadAt(end));
        }

        /// <summary>
        /// Clamps both points into [x1, x2] and takes the trapezoid area. Example: y from 0 to 4 on
        /// [0,4] between 1 and 3 gives (1 + 3) / 2 · 2 = 4; reversed points give a negative result.
        /// </summary>
        public double GetResultantBetweenPoints(double point1, double point2)
        {
            var pt1 = Math.Min(Math.Max(x1, point1), x2);
            var pt2 = Math.Min(Math.Max(x1, point2), x2);

            var load1 = GetLoadAt(pt1);
            var load2 = GetLoadAt(pt2);

            var width = pt2 - pt1;

            return (load2 + load1) / 2 * width;
        }

        /// <summary>
        /// Moment of the clamped part about the unclamped point1, taken as a rectangle of height
        /// load1 plus a triangle. Example: y = 2 on [0,4] with point1 = -1 gives 2 · 4 · (1 + 2) =
        /// 24, which is resultant 8 at lever arm 3.
        /// </summary>
        public double GetResultantMomentBetweenPoints(double point1, double point2)
        {
            var pt1 = Math.Min(Math.Max(x1, point1), x2);
            var pt2 = Math.Min(Math.Max(x1, point2), x2);

            var load1 = GetLoadAt(pt1);
            var load2 = GetLoadAt(pt2);

            var width = pt2 - pt1;
            return load1 * width * (pt1 - point1 + width / 2) +
                   (load2 - load1) * width * (pt1 - point1 + 2 * width / 3) / 2;
        }

        /// <summary>
        /// Returns x1 plus the moment about x1 divided by the resultant. Example: y from 0 to 6 on
        /// [0,3] gives 18 / 9, so x1 + 2.
        /// </summary>
        public double GetResultantLocation()
        {
            var length = GetLength();

            if (Math.Abs(y1 - y2) < Math.Pow(10, -6))
            {
                return x1 + length / 2;
            }

            var resultant = GetAverage() * length;
            var resultantMoment = y1 * length * length / 2 + (y2 - y1) * length * length / 3;

            if (resultantMoment == 0)
            {
                return x1;
            }

            return x1 + resultantMoment / resultant;
        }

        /// <summary>
        /// True only when this segment is constant within the tolerance and both of other's values
        /// equal this y1.
        /// </summary>
        public bool IsAllLoadValuesEqual(ILineDistribution other, int decimalTolerance)
        {
            var tol = Math.Pow(10, -decimalTolerance);
            return Math.Abs(y1 - y2) <= tol && Math.Abs(other.y1 - y1) <= tol && Math.Abs(other.y2 - y1) < tol;
        }

        public double GetMaximum() => Math.Max(y1, y2);

        public double GetMinimum() => Math.Min(y1, y2);

        public double GetAbsoluteMinimum() => Math.Min(Math.Abs(y1), Math.Abs(y2));

        public double GetAbsoluteMaximum() => Math.Max(Math.Abs(y1), Math.Abs(y2));

        public double GetAverage() => (y1 + y2) / 2;

        public double GetAverageAbsolute() => Math.Abs(GetAverage());

        public Point2D GetDirection() => new Point2D(x2 - x1, y2 - y1);

        public Line2D GetLine() => Line2D.NewLine().StartPoint(x1, y1).EndPoint(x2, y2);

        public LineSegment2D GetLineSegment() => LineSegment2D.NewLineSegment().Point1(x1, y1).Point2(x2, y2);

        public bool Equals(ILineDistribution other) => Equals(other, 6);

        public bool Equals(ILineDistribution other, int decimalTolerance) =>
            Equals(other, Math.Pow(10, -decimalTolerance));

        /// <summary>
        /// All four coordinates must agree within the tolerance; the parameterless overload uses
        /// 1e-6.
        /// </summary>
        public bool Equals(ILineDistribution other, double tolerance)
        {
            if (Math.Abs(x1 - other.x1) > tolerance)
            {
                return false;
            }

            if (Math.Abs(x2 - other.x2) > tolerance)
            {
                return false;
            }

            if (Math.Abs(y1 - other.y1) > tolerance)
            {
                return false;
            }

            if (Math.Abs(y2 - other.y2) > tolerance)
            {
                return false;
            }

            return true;
        }

        #endregion Methods
    }
}
