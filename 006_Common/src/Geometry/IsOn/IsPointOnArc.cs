/*
 * Decides whether a point lies on a circular arc. The point must first lie on the arc's full
 * circle within the caller's tolerance. Its angle around the centre must then fall inside the
 * arc's angular span. The span test picks one of two walkers by comparing StartAngle with
 * EndAngle, and each walker shifts the arc's limits by whole turns until they bracket the point's
 * angle, so the angles never need normalising.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.IsOn
{
    internal sealed class IsPointOnArc : ICalculate<bool>
    {
        private readonly Arc2D arc;
        private readonly Point2D point;
        /// <summary>
        /// Fixed angular slack of 1e-12, used only by the span test; the caller's tolerance applies
        /// only to the distance from the circle.
        /// </summary>
        private readonly double angleTolerance = System.Math.Pow(10, -12);

        internal IsPointOnArc(Arc2D arc, Point2D point)
        {
            this.arc = arc;
            this.point = point;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() => new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            if (!arc.ToCircle().IsOn(point).Tolerance(tolerance))
            {
                return false;
            }

            // StartAngle below EndAngle means the arc runs upward from start to end. Equal or
            // reversed angles go to ClockWise, which accepts angles from EndAngle up to
            // StartAngle, so equal angles admit a single direction.
            if (arc.StartAngle < arc.EndAngle)
            {
                return CounterClockWise();
            }

            return ClockWise();

        }

        private bool CounterClockWise()
        {
            double start = arc.StartAngle;
            double end = arc.EndAngle;
            double currentAngle = GetAngle();

            if (currentAngle < start - angleTolerance)
            {
                while (currentAngle < start - angleTolerance)
                {
                    start -= 2 * System.Math.PI;
                    end -= 2 * System.Math.PI;
                }
                
                if (currentAngle < end + angleTolerance)
                {
                    return true;
                }

                return false;
            }

            // Example: start -1, end 1, point angle 6.0 lies above end, so one full-turn shift
            // gives start 5.28 and end 7.28; 6.0 now exceeds start, so the point is on the arc.
            if (end + angleTolerance < currentAngle)
            {
                while (end + angleTolerance < currentAngle)
                {
                    start +=  2 * System.Math.PI;
                    end +=  2 * System.Math.PI;
                }
                
                if (start - angleTolerance < currentAngle)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        private bool ClockWise()
        {
            double start = arc.StartAngle;
            double end = arc.EndAngle;
            double currentAngle = GetAngle();

            // Mirror of CounterClockWise with the roles of start and end swapped, so the accepted
            // window runs from end up to start.
            if (currentAngle < end - angleTolerance)
            {
                while (currentAngle < end - angleTolerance)
                {
                    start -= 2 * System.Math.PI;
                    end -= 2 * System.Math.PI;
                }
                
                if (currentAngle < start + angleTolerance)
                {
                    return true;
                }

                return false;
            }

            if (start + angleTolerance < currentAngle)
            {
                while (start + angleTolerance < currentAngle)
                {
                    start +=  2 * System.Math.PI;
                    end +=  2 * System.Math.PI;
                }
                
                if (end - angleTolerance < currentAngle)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Subtracts the centre from a deep copy of the point, so the stored point is never the
        /// receiver of Subtract.
        /// </summary>
        private double GetAngle() => point.DeepCopy().Subtract(arc.Center).GetAngle();
    }
}
