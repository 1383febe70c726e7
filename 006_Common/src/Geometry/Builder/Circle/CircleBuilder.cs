/*
 * Builds a Circle2D in two fluent steps: the centre is stored, then the radius is checked and the
 * circle is built immediately. A null centre or a radius of zero or less throws after a fatal log
 * entry. The same instance carries the centre from the first step to the second.
 */
using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Circle
{
    internal sealed class CircleBuilder : ICircleBuilder, IFluentInterface
    {
        private Point2D circleCenter;
        private double circleRadius;

        public IRadiusBuilder<Circle2D> Center(double x, double y)
        {
            return this.Center(new Point2D(x, y));
        }

        public IRadiusBuilder<Circle2D> Center(Point2D center)
        {
            // The value is stored before the null check, but a null centre ends the chain with the
            // exception below.
            this.circleCenter = center;

            if (center != null)
                return this;

            IoC.Logger.Fatal("Center of the arc cannot be null.");
            throw new Exception("Center of the arc cannot be null.");
        }

        public Circle2D Radius(double radius)
        {
            if (0 >= radius)
            {
                IoC.Logger.Fatal("Arc radius have to be larger than 0.");
                throw new Exception("Arc radius have to be larger than 0.");
            }

            this.circleRadius = radius;

            return this.Build();
        }

        private Circle2D Build()
        {
            return new Circle2D(this.circleCenter, this.circleRadius);
        }
    }
}
