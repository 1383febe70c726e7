using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Common.ExtensionMethods;
using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Line3D
{
    using Math = System.Math;
    /// <summary>
    /// Builds a Line3D from a start point plus either an end point or a direction vector. Each of
    /// the two second steps triggers the build. The line is always created from the start point and
    /// the start point plus the stored direction. With an end point, that direction is the unit
    /// vector towards it, so the second point lies one unit from the start and not at the given
    /// end. For example, start (0,0,0) and end (0,0,5) give (0,0,1). A direction is copied without
    /// normalising.
    /// </summary>
    internal sealed class Line3DBuilder : ILine3DBuilder, IFluentInterface
    {
        private Point3D startPoint;
        private Point3D lineDirection;

        public ILine3DDirectionBuilder<global::Common.Geometry.Line3D> StartPoint(double x, double y, double z)
        {
            return this.StartPoint(new Point3D(x, y, z));
        }

        public ILine3DDirectionBuilder<global::Common.Geometry.Line3D> StartPoint(Point3D point)
        {
            this.startPoint = point;

            if (point != null)
                return this;

            IoC.Logger.Fatal("Start point of line cannot be null.");
            throw new Exception("Start point of line cannot be null.");
        }

        public global::Common.Geometry.Line3D EndPoint(double x, double y, double z)
        {
            return this.EndPoint(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Line3D EndPoint(Point3D endPoint)
        {
            if (endPoint == null)
            {
                IoC.Logger.Fatal("End point of line cannot be null.");
                throw new Exception("End point of line cannot be null.");
            }

            // Points judged equal by Equals with 14 are rejected, because no direction could be
            // formed between them.
            if (this.startPoint.Equals(endPoint, 14))
            {
                IoC.Logger.Warn("Start point cannot be equal to end point for a line");
                throw new Exception("Start point cannot be equal to end point for a line");
            }

            lineDirection = new Point3D(this.startPoint, endPoint).ConvertToUnitVector();
            return this.Build();
        }

        public global::Common.Geometry.Line3D Direction(double x, double y, double z)
        {
            return this.Direction(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Line3D Direction(Point3D direction)
        {
            // Vectors shorter than 10⁻¹⁴ are treated as zero and rejected.
            if (direction.GetLength() < Math.Pow(10, -14))
            {
                IoC.Logger.Warn("Direction vector cannot be only 0.");
                throw new Exception("Direction vector cannot be only 0.");
            }

            lineDirection = new Point3D(direction);
            return this.Build();
        }

        private global::Common.Geometry.Line3D Build()
        {
            // The second point is computed on a deep copy, so Add is not called on the start point
            // object handed to the line.
            return new Geometry.Line3D(this.startPoint, this.startPoint.DeepCopy().Add(this.lineDirection));
        }
    }
}
