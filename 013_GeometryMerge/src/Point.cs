/*
 * Immutable real-valued point. One constructor scales integer Clipper2 coordinates back to real
 * units; the others copy coordinates unchanged.
 */
using Clipper2Lib;

namespace GeometryMerge
{
    public readonly struct Point
    {
        public double X { get; }
        public double Y { get; }

        internal Point(Point pt)
        {
            X = pt.X;
            Y = pt.Y;
        }

        internal Point(Point64 pt)
        {
            X = pt.X;
            Y = pt.Y;
        }

        internal Point(Point64 pt, double scale)
        {
            X = pt.X * scale;
            Y = pt.Y * scale;
        }
    }
}
