/*
 * Models a 3D ray as a start point and a unit direction. Such rays are produced by transforming a
 * LineRay2D or by using the builder. Equality uses tolerances, and by default compares point then
 * direction at six decimals. Rotate changes the stored point and direction through their own
 * Rotate calls. The direction and line getters hand out deep copies.
 */
using System;
using Common.FileManagement;
using Common.Interfaces;
using Common.InversionOfControl;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line3D;
using Common.Geometry.Builder.LineRay3D;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Common.Geometry
{
    using Math = System.Math;
    public sealed class LineRay3D : IFloatingEquatable<LineRay3D>, IEquatable<LineRay3D>, IObjectRotation<LineRay3D>,
        IStringConverter, ICloneable<LineRay3D>, ILine3DExtensions, IDirection<Point3D>
    {
        public Point3D Point { get;}
        public Point3D Direction { get;}

        /// <summary>
        /// The second argument is a point, not a direction. The stored direction is the unit vector
        /// from point1 toward point2.
        /// </summary>
        internal LineRay3D(Point3D point1, Point3D point2)
        {
            Point = point1;
            Direction = new Point3D(point1, point2).ConvertToUnitVector();
        }

        public bool Equals(LineRay3D other)
        {
            // Six decimals becomes a tolerance of 10^-6.
            return Equals(other, 6);
        }

        public bool Equals(LineRay3D other, int decimalTolerance)
        {
            double tolerance = Math.Pow(10, -decimalTolerance);
            return Equals(other, tolerance);
        }

        public bool Equals(LineRay3D other, double tolerance)
        {
            if (other == null)
            {
                return false;
            }
            if (!Point.Equals(other.Point, tolerance))
            {
                return false;
            }
            return Direction.Equals(other.Direction, tolerance);
        }

        /// <summary>
        /// Rotates both stored objects and returns this instance. The ray's own Point and Direction
        /// are what get rotated, not copies.
        /// </summary>
        public LineRay3D Rotate(Quaternion quaternion)
        {
            Direction.Rotate(quaternion);
            Point.Rotate(quaternion);
            return this;
        }

        public string GetStringMessage()
        {
            return "Point = " + Point.GetStringMessage() + "; Direction = " + Direction.GetStringMessage();
        }

        public LineRay3D DeepCopy()
        {
            // Built through the builder from copies, so the result shares no objects with this
            // ray.
            return NewLineRay().StartPoint(Point.DeepCopy())
                .Direction(Direction.DeepCopy());
        }

        public LineRay3D ShallowCopy()
        {
            // The copy shares the Point and Direction objects with the original.
            return (LineRay3D)MemberwiseClone();
        }

        public Point3D GetDirection()
        {
            // Returns a copy, so a caller that changes the result does not change the ray.
            return Direction.DeepCopy();
        }

        public Line3D Get3DLine()
        {
            Point3D direction = Direction.DeepCopy();
            Point3D point = Point.DeepCopy();
            return Line3D.NewLine().StartPoint(point).Direction(direction);
        }
        
        public static IStart3DPointBuilder<ILine3DDirectionBuilder<LineRay3D>> NewLineRay()
        {
            return new LineRay3DBuilder();
        }
    }
}
