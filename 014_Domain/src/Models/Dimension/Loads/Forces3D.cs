/*
 * Holds a force vector and a moment vector together as one load. Add, Subtract, Scale, Rotate and
 * Clear act on this instance and return it so calls can be chained. SelectInPlane,
 * GetPercentDifference and DeepCopy build new objects instead. Comparisons report the larger of
 * the force and moment results.
 */
using System;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.FEMResult;

namespace Domain.Models.Dimension.Loads
{
    public class Forces3D : IObjectRotation<Forces3D>, Common.FileManagement.ICloneable<Forces3D>
    {
        public Point3D Force { get; set; } = new Point3D();
        public Point3D Moment { get; set; } = new Point3D();

        public Forces3D()
        {
            //Parameterless Constructor for serialization
        }

        /// <summary>
        /// Stores the given vectors without copying them, so both sides see later changes made
        /// through either reference.
        /// </summary>
        public Forces3D(Point3D force, Point3D moment)
        {
            Force = force;
            Moment = moment;
        }
        /// <summary>
        /// Only X, Y and Z of each IForce are copied, into new vectors.
        /// </summary>
        public Forces3D(IForce force, IForce moment)
        {
            Force = new Point3D(force.X, force.Y, force.Z);
            Moment = new Point3D(moment.X, moment.Y, moment.Z);
        }

        /// <summary>
        /// Keeps the X and Y force and the Z moment, the loads acting in the XY plane. For example,
        /// force (1,2,3) and moment (4,5,6) give force (1,2,0) and moment (0,0,6).
        /// </summary>
        public Forces3D SelectInPlane()
        {
            return new Forces3D(new Point3D(Force.X, Force.Y, 0), new Point3D(0, 0, Moment.Z));
        }

        /// <summary>
        /// Replaces both vectors with new zero ones, so objects that shared the old vectors keep
        /// their values.
        /// </summary>
        public Forces3D Clear()
        {
            Force = new Point3D();
            Moment = new Point3D();
            return this;
        }

        public Forces3D Add(Forces3D otherForces)
        {
            Force.Add(otherForces.Force);
            Moment.Add(otherForces.Moment);
            return this;
        }

        public Forces3D Subtract(Forces3D otherForces)
        {
            Force.Subtract(otherForces.Force);
            Moment.Subtract(otherForces.Moment);
            return this;
        }

        /// <summary>
        /// A null other gives 0. Otherwise each comparison runs on a deep copy, and the largest
        /// directional value of the two is returned. Starting at 0 turns results below zero into 0.
        /// </summary>
        public double PercentDifference(Forces3D other)
        {
            var percentDiff = 0.0;
            if (other == null)
            {
                return percentDiff;
            }

            percentDiff = Math.Max(percentDiff, Force.DeepCopy().PercentDifference(other.Force).MaximumDirectionValue());
            percentDiff = Math.Max(percentDiff, Moment.DeepCopy().PercentDifference(other.Moment).MaximumDirectionValue());
            return percentDiff;
        }

        public Forces3D Scale(double scalingFactor)
        {
            Force.Scale(scalingFactor);
            Moment.Scale(scalingFactor);
            return this;
        }

        public bool AnyForce()
        {
            return !Force.IsZero() || !Moment.IsZero();
        }

        public bool AnyForce(int decimalTolerance)
        {
            return !Force.IsZero(decimalTolerance) || !Moment.IsZero(decimalTolerance);
        }


        public Forces3D Rotate(Quaternion quaternion)
        {
            Force.Rotate(quaternion);
            Moment.Rotate(quaternion);
            return this;
        }

        /// <summary>
        /// Keeps the per-direction results of both vectors rather than reducing them to one number.
        /// </summary>
        public Forces3D GetPercentDifference(Forces3D other, double tolerance)
        {
            var forcePercentageDifference = Force.PercentDifference(other.Force, tolerance);
            var momentPercentageDifference = Moment.PercentDifference(other.Moment, tolerance);
            return new Forces3D(forcePercentageDifference, momentPercentageDifference);
        }

        public Forces3D DeepCopy()
        {
            return new Forces3D(Force.DeepCopy(), Moment.DeepCopy());
        }

        /// <summary>
        /// MemberwiseClone copies only references, so the copy shares Force and Moment with this
        /// instance.
        /// </summary>
        public Forces3D ShallowCopy()
        {
            return (Forces3D)this.MemberwiseClone();
        }
    }
}
