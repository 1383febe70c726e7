/*
 * Builds an Arc2D through fluent steps: centre, radius, rotation direction, start angle, then end
 * angle, which triggers the build. The calls return this same instance, so the fields fill in call
 * order. When a direction was chosen, the build rewrites the end angle so that the arc runs from
 * the start in that direction. The span is the counterclockwise sweep from start to end, replaced
 * by its complement when the arc is clockwise. Without a direction, the given angles are kept as
 * they are. Finally, both angles are lifted by 2π if either falls below −2π.
 */
using System;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Arc
{
    using Math = System.Math;
    internal sealed class ArcBuilder : IArcBuilder, IFluentInterface
    {
        private Point2D arcCenter;
        private double arcRadius;
        private double arcStartAngle;
        private double arcEndAngle;

        private bool directionSet = false;
        private bool isClockWise;

        public IRadiusBuilder<IArcRotationBuilder> Center(double x, double y)
        {
            return this.Center(new Point2D(x, y));
        }

        public IRadiusBuilder<IArcRotationBuilder> Center(Point2D center)
        {
            this.arcCenter = center;

            if (center != null)
                return this;

            // The null centre has already been stored, but the builder cannot be continued after
            // the throw.
            IoC.Logger.Fatal("Center of the arc cannot be null.");
            throw new Exception("Center of the arc cannot be null.");
        }

        public IArcRotationBuilder Radius(double radius)
        {
            // Zero and negative radii are rejected.
            if (0 >= radius)
            {
                IoC.Logger.Fatal("Arc radius have to be larger than 0.");
                throw new Exception("Arc radius have to be larger than 0.");
            }

            this.arcRadius = radius;

            return this;
        }

        public IStartAngleBuilder Clockwise()
        {
            this.directionSet = true;
            this.isClockWise = true;

            return this;
        }

        public IStartAngleBuilder CounterClockwise()
        {
            this.directionSet = true;
            this.isClockWise = false;

            return this;
        }

        public IStartAngleBuilder IsClockwise(bool isClockwise)
        {
            this.directionSet = true;
            this.isClockWise = isClockwise;

            return this;
        }

        public IEndAngleBuilder StartAngle(double startAngle)
        {
            this.arcStartAngle = startAngle;
            return this;
        }

        public Arc2D EndAngle(double endAngle)
        {
            this.arcEndAngle = endAngle;
            return this.Build();
        }

        private Arc2D Build()
        {
            if (directionSet)
            {
                // Both angles are brought into [−π, π], and the end is then raised by 2π if
                // needed, so the counterclockwise sweep is between 0 and 2π.
                arcStartAngle = GetAtan2Angle(arcStartAngle);
                arcEndAngle = GetAtan2Angle(arcEndAngle);

                if (arcEndAngle < arcStartAngle)
                    arcEndAngle += 2 * Math.PI;
                
                var spannedAngle = Math.Abs(arcStartAngle - arcEndAngle);
                
                if (isClockWise)
                    spannedAngle = Math.Abs(2 * Math.PI - spannedAngle);
                
                arcEndAngle = arcStartAngle;

                if (isClockWise)
                    arcEndAngle -= spannedAngle;
                else
                    arcEndAngle += spannedAngle;
            }

            // For example, start −π and end −π/2 clockwise give an end of −5π/2. Both angles are
            // then shifted once to π and −π/2. Only one shift is applied.
            if (Math.Min(arcStartAngle, arcEndAngle) < -(2 * Math.PI))
            {
                arcStartAngle += 2 * Math.PI;
                arcEndAngle += 2 * Math.PI;
            }


            return new Arc2D(arcCenter, arcRadius, arcStartAngle, arcEndAngle);
        }
        private static double GetAtan2Angle(double angle)
        {
            // Set the angle within the range [-pi, pi].
            while (angle < -Math.PI)
                angle += 2 * Math.PI;
            // Values of exactly −π or π stay as they are. Large values are reduced by repeated
            // steps of 2π.
            while (Math.PI < angle)
                angle -= 2 * Math.PI;

            return angle;
        }
    }
}
