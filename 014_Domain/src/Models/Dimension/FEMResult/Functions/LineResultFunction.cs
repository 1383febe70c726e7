/*
 * Static helpers for a linear load that runs from force1 at x1 to force2 at x2. They integrate the
 * load over a clipped window, and they split a resultant r and a moment m over a length y2 - y1
 * into end values. Eccentricity measures how far the point of action m / r lies from mid-length.
 * Plastic, Elastic1 and Elastic2 build on it and return positive infinity when that point falls
 * outside the length or before y1.
 */
using System;

namespace Domain.Models.Dimension.FEMResult.Functions
{
    /// <summary>
    /// Diese Class ist für die Berechnungen der Kräfte an Stabelementen zuständig
    /// </summary>
    public class LineResultFunction
    {
        public static double Resultant(double x1, double x2, double force1, double force2, double y1, double y2)
        {
            // The window y1..y2 is clamped into x1..x2, so a window wholly outside the segment
            // gives a length of 0. Example: x 0..4, force 2..6, window 1..3 gives values 3 and 5
            // and a resultant of (3+5)*2/2 = 8.
            var start = Math.Min(Math.Max(x1, y1), x2);
            var end = Math.Min(Math.Max(x1, y2), x2);
            var value1 = InterpolationValue(x1, x2, force1, force2, start);
            var value2 = InterpolationValue(x1, x2, force1, force2, end);
            var length = end - start;
            return (value2 + value1) * length / 2.0;
        }

        public static double InterpolationX(double x1, double x2, double value1, double value2, double value)
        {
            // Inverse interpolation; if the two values are within 1e-5 of each other, x1 is
            // returned.
            if (Math.Abs(value2 - value1) < 0.00001) return x1;
            return x1 + (x2 - x1) * (value - value1) / (value2 - value1);
        }

        public static double ResultantMoment(double x1, double x2, double force1, double force2, double y1, double y2)
        {
            var start = Math.Min(Math.Max(x1, y1), x2);
            var end = Math.Min(Math.Max(x1, y2), x2);

            double value1 = InterpolationValue(x1, x2, force1, force2, start);
            double value2 = InterpolationValue(x1, x2, force1, force2, end);
            var length = end - start;
            // The moment is taken about y1, not about start. It is a rectangle at its middle plus
            // a triangle at two thirds of the length. Using the same example: 3*2*1 + 2*2*(4/3)/2
            // = 8.67.
            return value1 * length * (start - y1 + length / 2.0) + (value2 - value1) * length *
                   (start - y1 + 2 * length / 3.0) / 2.0;
        }

        public static double Trapeze1(double r, double m, double y1, double y2)
        {
            // Trapeze1 and Trapeze2 always add up to 2r.
            return 2 * r - Trapeze2(r, m, y1, y2);
        }

        public static double Trapeze2(double r, double m, double y1, double y2)
        {
            var length = y2 - y1;
            // Example: r 4, m 10 and length 4 give 6*10/4 - 8 = 7, so Trapeze1 is 8 - 7 = 1.
            return 6 * m / length - 2 * r;
        }

        public static double Eccentricity(double r, double m, double y1, double y2)
        {
            var length = y2 - y1;
            // With no resultant, the offset is 0 for no moment and otherwise infinite with the
            // moment's sign, which EccentricityNotOK then rejects.
            if (r == 0.0)
            {
                if (m == 0)
                    return 0.0;
                return m > 0 ? double.PositiveInfinity : double.NegativeInfinity;
            }

            return m / r - length / 2.0;
        }

        public static double Plastic(double r, double m, double y1, double y2)
        {
            var eccentricity = Eccentricity(r, m, y1, y2);
            var length = y2 - y1;
            // The load is spread evenly over the length minus twice the offset. Example: r 4, m
            // 10, length 4 gives an offset of 0.5, h of 3 and a result of 16/3 = 5.33.
            var h = length - 2 * Math.Abs(eccentricity);
            if (EccentricityNotOK(eccentricity, length) || m / r < 0.0) return double.PositiveInfinity;
            return r * length / h;
        }

        public static bool EccentricityNotOK(double eccentricity, double length)
        {
            // Allows 0.0001 of slack before an offset beyond half the length counts as invalid.
            return Math.Abs(eccentricity) - 0.0001 > length / 2.0;
        }

        public static double Elastic1(double r, double m, double y1, double y2)
        {
            var eccentricity = Eccentricity(r, m, y1, y2);
            var length = y2 - y1;
            if (EccentricityNotOK(eccentricity, length) || m / r < 0.0) return double.PositiveInfinity;
            // An offset of at least a sixth of the length gives 0 here. In between, the trapezoid
            // value is used; the example r 4, m 10 gives an offset of 0.5 and Trapeze1 = 1.
            if (eccentricity >= length / 6.0) return 0.0;
            if (eccentricity <= -length / 6.0)
            {
                var h = 3 * (length - (length / 2.0 - eccentricity));
                return 2 * r * length / h;
            }

            return Trapeze1(r, m, y1, y2);
        }

        public static double Elastic2(double r, double m, double y1, double y2)
        {
            var eccentricity = Eccentricity(r, m, y1, y2);
            var length = y2 - y1;
            if (EccentricityNotOK(eccentricity, length) || m / r < 0.0) return double.PositiveInfinity;
            // This mirrors Elastic1 with the sign of the offset reversed. Example: r 4, m 14,
            // length 4 gives an offset of 1.5, h = 3*(2-1.5) = 1.5 and a result of 32/1.5 = 21.33.
            if (eccentricity >= length / 6.0)
            {
                var h = 3 * (length - (length / 2.0 + eccentricity));
                return 2 * r * length / h;
            }

            if (eccentricity <= -length / 6.0) return 0.0;

            return Trapeze2(r, m, y1, y2);
        }


        private static double InterpolationValue(double x1, double x2, double value1, double value2, double x)
        {
            // A segment shorter than 1e-5 returns value1 to avoid dividing by zero. There is no
            // clamping here, so x outside x1..x2 extrapolates.
            if (Math.Abs(x2 - x1) < 0.00001) return value1;
            return value1 + (value2 - value1) * (x - x1) / (x2 - x1);
        }
    }
}
