/*
 * Two-step fluent builder for a 3D line segment. Point1 stores the first endpoint and returns the
 * next step. Point2 stores the second endpoint and builds at once. The coordinate overloads
 * forward to the Point3D overloads, so the null checks and storage happen in one place. Build
 * rejects endpoints that are equal to 14 decimal places.
 */
using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
namespace Common.Geometry.Builder.LineSegment3D
{
    internal sealed class LineSegment3DBuilder : ILineSegment3DBuilder, IPoint13DBuilder, IFluentInterface, IPoint23DBuilder
    {
        private Point3D point1;
        private Point3D point2;

        public IPoint23DBuilder Point1(double x, double y, double z)
        {
            return Point1(new Point3D(x, y, z));
        }

        public IPoint23DBuilder Point1(Point3D point)
        {
            // The field is set before the null check, so after a null argument point1 is null.
            point1 = point;
            if (point != null)
            {
                return this;
            }

            IoC.Logger.Fatal("Point of line segment cannot be null.");
            throw new Exception("Point of line segment cannot be null.");
        }

        public global::Common.Geometry.LineSegment3D Point2(double x, double y, double z)
        {
            return Point2(new Point3D(x, y, z));
        }

        public global::Common.Geometry.LineSegment3D Point2(Point3D point)
        {
            // As with point1, the field is stored before the check, and Build runs only for a
            // non-null point.
            point2 = point;
            if (point != null)
            {
                return Build();
            }

            IoC.Logger.Fatal("Point of line segment cannot be null.");
            throw new Exception("Point of line segment cannot be null.");
        }

        private global::Common.Geometry.LineSegment3D Build()
        {
            // A tolerance of 14 decimals means endpoints differing only past that precision are
            // treated as equal and rejected.
            if (!point1.Equals(point2, 14))
            {
                return new global::Common.Geometry.LineSegment3D(point1, point2);
            }

            IoC.Logger.Warn("A line segment cannot consist of two equal points");
            throw new Exception("A line segment cannot consist of two equal points");
        }
    }
}
