// The builders place edge points and centroids as 2D points in a shell's
// local plane. Only the members the builders call.
using System;

namespace Fluent.StruXML.Geometry
{
    public class Point2D
    {
        public Point2D()
        {
        }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The vector from the first point to the second, e.g. (1,2) and (4,6) give (3,4).
        /// </summary>
        public Point2D(Point2D firstPoint2D, Point2D secondPoint2D)
        {
            X = secondPoint2D.X - firstPoint2D.X;
            Y = secondPoint2D.Y - firstPoint2D.Y;
        }

        public double X { get; protected set; }

        public double Y { get; protected set; }

        /// <summary>
        /// Rotates the local point by the quaternion, then moves it by the placement.
        /// </summary>
        public Point3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            return new Point3D(X, Y, 0).TransformPoint(quaternion).Add(placement);
        }

        /// <summary>
        /// Mutates this point and returns it.
        /// </summary>
        public Point2D Scale(double scalingFactor)
        {
            X *= scalingFactor;
            Y *= scalingFactor;
            return this;
        }

        public Point2D Subtract(Point2D offset)
        {
            X -= offset.X;
            Y -= offset.Y;
            return this;
        }

        public double GetLength()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        /// <summary>
        /// A near-zero vector is returned unchanged.
        /// </summary>
        public Point2D ConvertToUnitVector()
        {
            var length = GetLength();
            if (Math.Abs(length) < Math.Pow(10, -12)) return this;
            X /= length;
            Y /= length;
            return this;
        }

        public Point2D Abs()
        {
            X = Math.Abs(X);
            Y = Math.Abs(Y);
            return this;
        }

        public Point2D SwapXY()
        {
            (X, Y) = (Y, X);
            return this;
        }
    }
}
