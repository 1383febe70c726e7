/*
 * A three-component vector used for both forces and moments. It is built on ForceDto, so
 * converting it to the DTO returns the same object. Arithmetic, sign switching and rotation change
 * the vector in place and return it for chaining, while DeepCopy gives an independent copy. The
 * zero and equality tests compare each component against a tolerance of ten to the power of minus
 * the given number of decimals, 6 by default.
 */
using System;
using Common.Geometry;
using Common.InversionOfControl;
using Domain.DataTransferObject.FEMResult;

namespace Domain.Models.Dimension.FEMResult
{
    public class Force : ForceDto, IForce
    {
        public Force()
        {
        }

        public Force(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Force(ForceDto dto)
        {
            X = dto.X;
            Y = dto.Y;
            Z = dto.Z;
        }

        public IForce DeepCopy()
        {
            return new Force()
            {
                X = X,
                Y = Y,
                Z = Z
            };
        }

        public IForce ShallowCopy()
        {
            return (IForce) MemberwiseClone();
        }

        /// <summary>
        /// Returns this instance, not a copy, so later changes to the Force show in the returned
        /// DTO.
        /// </summary>
        public ForceDto ConvertToDto()
        {
            return this;
        }

        public Point3D GetVector3D()
        {
            return new Point3D(X, Y, Z);
        }

        /// <summary>
        /// Transforms the vector as a point through the quaternion and writes the rotated
        /// components back into this instance.
        /// </summary>
        public IForce Rotate(Quaternion quaternion)
        {
            var result = new Point3D(X, Y, Z).TransformPoint(quaternion);
            X = result.X;
            Y = result.Y;
            Z = result.Z;
            return this;
        }

        public IForce Add(Point3D pointToAdd)
        {
            X += pointToAdd.X;
            Y += pointToAdd.Y;
            Z += pointToAdd.Z;
            return this;
        }

        public IForce Subtract(Point3D pointToSubtract)
        {
            X -= pointToSubtract.X;
            Y -= pointToSubtract.Y;
            Z -= pointToSubtract.Z;
            return this;
        }

        public IForce SwitchSign()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
            return this;
        }

        /// <summary>
        /// A component counts as zero up to 0.000001 inclusive, because only strictly larger
        /// magnitudes fail the test.
        /// </summary>
        public bool IsZero()
        {
            if (Math.Abs(X) > Math.Pow(10, -6))
            {
                return false;
            }

            if (Math.Abs(Y) > Math.Pow(10, -6))
            {
                return false;
            }

            if (Math.Abs(Z) > Math.Pow(10, -6))
            {
                return false;
            }

            return true;
        }

        public bool IsZero(int decimalTolerance)
        {
            if (Math.Abs(X) > Math.Pow(10, -decimalTolerance))
            {
                return false;
            }

            if (Math.Abs(Y) > Math.Pow(10, -decimalTolerance))
            {
                return false;
            }

            if (Math.Abs(Z) > Math.Pow(10, -decimalTolerance))
            {
                return false;
            }

            return true;
        }

        public IForce Add(IForce force)
        {
            return Add(force.GetVector3D());
        }

        public IForce Subtract(IForce force)
        {
            return Subtract(force.GetVector3D());
        }

        public bool Equals(IForce other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// The tolerance is ten to the power of minus decimalTolerance: 3 gives 0.001.
        /// </summary>
        public bool Equals(IForce other, int decimalTolerance)
        {
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// A null argument gives false. Components must differ by strictly less than the tolerance,
        /// so with 6 decimals a difference of exactly 0.000001 counts as unequal.
        /// </summary>
        public bool Equals(IForce other, double tolerance)
        {
            if (other == null)
            {
                return false;
            }

            return (Math.Abs(other.X - X) < tolerance) && (Math.Abs(other.Y - Y) < tolerance) &&
                   (Math.Abs(other.Z - Z) < tolerance);
        }
    }
}
