using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Common.ExtensionMethods;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line3D;

namespace Common.Geometry.Builder.LineRay3D
{
    using Math = System.Math;
    /// <summary>
    /// Builds a LineRay3D from a start point plus either an end point or a direction, and each
    /// second step triggers the build. The ray gets the start point and the start point plus the
    /// stored direction. With an end point, the direction is the unit vector towards it, so the
    /// second point is one unit from the start. For example, start (1,0,0) and end (4,0,0) give
    /// (2,0,0). A direction vector is copied as given.
    /// </summary>
    internal sealed class LineRay3DBuilder : ILineRay3DBuilder, IFluentInterface
    {
        private Point3D startPoint;
        private Point3D lineDirection;

        public ILine3DDirectionBuilder<global::Common.Geometry.LineRay3D> StartPoint(double x, double y, double z)
        {
            return this.StartPoint(new Point3D(x, y, z));
        }

        public ILine3DDirectionBuilder<global::Common.Geometry.LineRay3D> StartPoint(Point3D point)
        {
            this.startPoint = point;

            if (point != null)
                return this;

            IoC.Logger.Fatal("Start point of line ray cannot be null.");
            throw new Exception("Start point of line ray cannot be null.");
        }

        public Geometry.LineRay3D EndPoint(double x, double y, double z)
        {
            return this.EndPoint(new Point3D(x, y, z));
        }

        public global::Common.Geometry.LineRay3D EndPoint(Point3D endPoint)
        {
            if (endPoint == null)
            {
                IoC.Logger.Fatal("End point of line ray cannot be null.");
                throw new Exception("End point of line ray cannot be null.");
            }

            // Start and end points judged equal by Equals with 14 are rejected, since they give no
            // direction.
            if (this.startPoint.Equals(endPoint, 14))
            {
                IoC.Logger.Warn("Start point cannot be equal to end point for a line ray");
                throw new Exception("Start point cannot be equal to end point for a line ray");
            }

            this.lineDirection = new Point3D(this.startPoint, endPoint).ConvertToUnitVector();
            return this.Build();
        }

        public Geometry.LineRay3D Direction(double x, double y, double z)
        {
            return this.Direction(new Point3D(x, y, z));
        }

        public global::Common.Geometry.LineRay3D Direction(Point3D direction)
        {
            // Any vector shorter than 10⁻¹⁴ counts as zero.
            if (direction.GetLength() < Math.Pow(10, -14))
            {
                IoC.Logger.Warn("Direction vector cannot be only 0.");
                throw new Exception("Direction vector cannot be only 0.");
            }

            this.lineDirection = new Point3D(direction);
            return this.Build();
        }

        private global::Common.Geometry.LineRay3D Build()
        {
            // Add runs on a deep copy, so the start point object passed to the ray is not the one
            // offset.
            return new Geometry.LineRay3D(this.startPoint, this.startPoint.DeepCopy().Add(this.lineDirection));
        }
    }
}
