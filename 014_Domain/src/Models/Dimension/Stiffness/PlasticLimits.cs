/*
 * Holds six plastic limits: three translations and three rotations along local axes. Each limit
 * defaults to 10^6 on both sides, and the query methods treat any value at or above 99% of 10^6 as
 * no limit. A predefined stiffness kind zeroes chosen limits, GetLimit zeroes sides with near-zero
 * stiffness, and GetMinimumPlasticLimits merges two sets side by side. Rotate reprojects only the
 * three translation limits onto the axes of a quaternion and changes this instance, so
 * TransformToGlobal and TransformToLocal run it on a deep copy.
 */
using System;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class PlasticLimits : IPlasticLimits
    {
        public IPlasticLimit MovingLocalX { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6), Negative = Math.Pow(10, 6)
        };
        public IPlasticLimit MovingLocalY { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6), Negative = Math.Pow(10, 6)
        };
        public IPlasticLimit MovingLocalZ { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6), Negative = Math.Pow(10, 6)
        };
        public IPlasticLimit RotationLocalX { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6), Negative = Math.Pow(10, 6)
        };
        public IPlasticLimit RotationLocalY { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6), Negative = Math.Pow(10, 6)
        };
        public IPlasticLimit RotationLocalZ { get; set; } = new PlasticLimit
        {
            Positive = Math.Pow(10, 6), Negative = Math.Pow(10, 6)
        };

        public PlasticLimits()
        {
        }

        /// <summary>
        /// Hinged zeroes the three rotation limits, FreeInZ also zeroes the Z translation, Free
        /// zeroes all six, and Rigid keeps the 10^6 defaults. Any other value throws.
        /// </summary>
        public PlasticLimits(StiffnessPredefined stiffnessPredefined)
        {
            switch (stiffnessPredefined)
            {
                case StiffnessPredefined.Hinged:
                    RotationLocalX = new PlasticLimit(0,0);
                    RotationLocalY = new PlasticLimit(0,0);
                    RotationLocalZ = new PlasticLimit(0,0);
                    break;
                case StiffnessPredefined.FreeInZ:
                    MovingLocalZ = new PlasticLimit(0,0);
                    RotationLocalX = new PlasticLimit(0,0);
                    RotationLocalY = new PlasticLimit(0,0);
                    RotationLocalZ = new PlasticLimit(0,0);
                    break;
                case StiffnessPredefined.Free:
                    MovingLocalX = new PlasticLimit(0,0);
                    MovingLocalY = new PlasticLimit(0,0);
                    MovingLocalZ = new PlasticLimit(0,0);
                    RotationLocalX = new PlasticLimit(0,0);
                    RotationLocalY = new PlasticLimit(0,0);
                    RotationLocalZ = new PlasticLimit(0,0);
                    break;
                case StiffnessPredefined.Rigid:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(stiffnessPredefined), stiffnessPredefined, null);
            }
        }

        /// <summary>
        /// Each DTO limit is copied into a new PlasticLimit, so this set does not hold the DTO
        /// objects themselves.
        /// </summary>
        public PlasticLimits(PlasticLimitsDto dto)
        {
            MovingLocalX = new PlasticLimit(dto.MovingLocalX);
            MovingLocalY = new PlasticLimit(dto.MovingLocalY);
            MovingLocalZ = new PlasticLimit(dto.MovingLocalZ);
            RotationLocalX = new PlasticLimit(dto.RotationLocalX);
            RotationLocalY = new PlasticLimit(dto.RotationLocalY);
            RotationLocalZ = new PlasticLimit(dto.RotationLocalZ);
        }

        /// <summary>
        /// Changes this instance and returns it, so the call can be chained.
        /// </summary>
        public IPlasticLimits SetLimitsToZero()
        {
            MovingLocalX = new PlasticLimit(0, 0);
            MovingLocalY = new PlasticLimit(0, 0);
            MovingLocalZ = new PlasticLimit(0, 0);
            RotationLocalX = new PlasticLimit(0, 0);
            RotationLocalY = new PlasticLimit(0, 0);
            RotationLocalZ = new PlasticLimit(0, 0);
            return this;
        }

        /// <summary>
        /// Only the local X translation is checked. A side counts as limited when it is below
        /// 990000 (99% of 10^6), so the default 10^6 or any larger value reports no limit, while
        /// 500000 reports one.
        /// </summary>
        public bool HasShearLimit()
        {
            if (MovingLocalX.Negative == null && MovingLocalX.Positive == null)
            {
                return false;
            }
            if (MovingLocalX.Negative != null &&
                MovingLocalX.Negative < Math.Pow(10, 6) * .99)
            {
                return true;
            }

            if (MovingLocalX.Positive != null &&
                MovingLocalX.Positive < Math.Pow(10, 6) * .99)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts from 10^6 and takes the smaller of the set X sides. Limits of 300 and 800 give
        /// 300, two nulls give 10^6, and any value above 10^6 is capped at 10^6.
        /// </summary>
        public double ShearLimit()
        {
            var shear = Math.Pow(10, 6);
            if (MovingLocalX.Negative != null)
            {
                shear = Math.Min(shear, MovingLocalX.Negative.Value);
            }

            if (MovingLocalX.Positive != null)
            {
                shear = Math.Min(shear, MovingLocalX.Positive.Value);
            }

            return shear;
        }

        /// <summary>
        /// Compression reads the Negative side of local Y, and tension reads the Positive side.
        /// Both use the same 99% threshold as HasShearLimit.
        /// </summary>
        public bool HasCompressionLimit()
        {
            if (MovingLocalY.Negative != null &&
                MovingLocalY.Negative < Math.Pow(10, 6) * .99)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like ShearLimit but reads only the Negative side of Y, and returns 10^6 when that
        /// side is null or larger.
        /// </summary>
        public double CompressionNormalForceLimit()
        {
            var normalForce = Math.Pow(10, 6);
            if (MovingLocalY.Negative != null)
            {
                normalForce = Math.Min(normalForce, MovingLocalY.Negative.Value);
            }

            return normalForce;
        }

        public bool HasTensionLimit()
        {
            if (MovingLocalY.Positive != null &&
                MovingLocalY.Positive < Math.Pow(10, 6) * .99)
            {
                return true;
            }

            return false;
        }

        public double TensionYNormalForceLimit()
        {
            var normalForce = Math.Pow(10, 6);
            if (MovingLocalY.Positive != null)
            {
                normalForce = Math.Min(normalForce, MovingLocalY.Positive.Value);
            }

            return normalForce;
        }

        /// <summary>
        /// Follows the same pattern as TensionYNormalForceLimit but reads the Positive side of
        /// local Z, capped at 10^6.
        /// </summary>
        public double TensionZNormalForceLimit()
        {
            var normalForce = Math.Pow(10, 6);
            if (MovingLocalZ.Positive != null)
            {
                normalForce = Math.Min(normalForce, MovingLocalZ.Positive.Value);
            }

            return normalForce;
        }

        /// <summary>
        /// Unlike the limit queries, a null side becomes 0 here through PlasticLimit.GetTension,
        /// not 10^6. GetCompression below does the same with the Negative sides.
        /// </summary>
        public Point3D GetTension()
        {
            return new Point3D(MovingLocalX.GetTension(), MovingLocalY.GetTension(), MovingLocalZ.GetTension());
        }

        public Point3D GetCompression()
        {
            return new Point3D(MovingLocalX.GetCompression(), MovingLocalY.GetCompression(), MovingLocalZ.GetCompression());
        }

        /// <summary>
        /// Builds a new set in which each side whose matching stiffness is below 10^-3 becomes 0
        /// and each other null side becomes infinity. This set itself is left unchanged.
        /// </summary>
        public PlasticLimits GetLimit(IStiffnesses stiffnesses)
        {
            return new PlasticLimits
            {
                MovingLocalX = MovingLocalX.GetLimit(stiffnesses.MovingLocalX),
                MovingLocalY = MovingLocalY.GetLimit(stiffnesses.MovingLocalY),
                MovingLocalZ = MovingLocalZ.GetLimit(stiffnesses.MovingLocalZ),
                RotationLocalX = RotationLocalX.GetLimit(stiffnesses.RotationLocalX),
                RotationLocalY = RotationLocalY.GetLimit(stiffnesses.RotationLocalY),
                RotationLocalZ = RotationLocalZ.GetLimit(stiffnesses.RotationLocalZ)
            };
        }

        public IPlasticLimits TransformToGlobal(Quaternion quaternion)
        {
            // Rotate changes the instance it runs on, so a copy is taken first to leave this set
            // intact.
            return DeepCopy().Rotate(quaternion);
        }

        public IPlasticLimits TransformToLocal(Quaternion quaternion)
        {
            // Rotates by the inverse of the quaternion, taking the inverse from a copy of it.
            return DeepCopy().Rotate(quaternion.DeepCopy().Inverse());
        }

        public IPlasticLimits DeepCopy()
        {
            return new PlasticLimits
            {
                MovingLocalX = MovingLocalX.DeepCopy(),
                MovingLocalY = MovingLocalY.DeepCopy(),
                MovingLocalZ = MovingLocalZ.DeepCopy(),
                RotationLocalX = RotationLocalX.DeepCopy(),
                RotationLocalY = RotationLocalY.DeepCopy(),
                RotationLocalZ = RotationLocalZ.DeepCopy()
            };
        }

        public IPlasticLimits ShallowCopy()
        {
            // MemberwiseClone copies the six references, so the clone shares its PlasticLimit
            // objects with this set.
            return (IPlasticLimits)MemberwiseClone();
        }

        public PlasticLimitsDto ConvertToDto()
        {
            // Each limit is cast to PlasticLimit, so an IPlasticLimit of any other type throws
            // InvalidCastException here. The DTOs returned are those same limit objects.
            return (new PlasticLimitsDto
            {
                MovingLocalX = ((PlasticLimit)MovingLocalX).ConvertToDto(),
                MovingLocalY = ((PlasticLimit)MovingLocalY).ConvertToDto(),
                MovingLocalZ = ((PlasticLimit)MovingLocalZ).ConvertToDto(),
                RotationLocalX = ((PlasticLimit)RotationLocalX).ConvertToDto(),
                RotationLocalY = ((PlasticLimit)RotationLocalY).ConvertToDto(),
                RotationLocalZ = ((PlasticLimit)RotationLocalZ).ConvertToDto()
            });
        }

        /// <summary>
        /// Compares all six limits in order through each limit's own Equals, which for PlasticLimit
        /// uses a 0.1 tolerance, and stops at the first mismatch.
        /// </summary>
        public bool Equals(IPlasticLimits other)
        {
            if (other == null)
            {
                return false;
            }
            if (!MovingLocalX.Equals(other.MovingLocalX))
            {
                return false;
            }
            if (!MovingLocalY.Equals(other.MovingLocalY))
            {
                return false;
            }
            if (!MovingLocalZ.Equals(other.MovingLocalZ))
            {
                return false;
            }
            if (!RotationLocalX.Equals(other.RotationLocalX))
            {
                return false;
            }
            if (!RotationLocalY.Equals(other.RotationLocalY))
            {
                return false;
            }
            if (!RotationLocalZ.Equals(other.RotationLocalZ))
            {
                return false;
            }
            return true;
        }

        public IPlasticLimits Rotate(Quaternion quaternion)
        {
            // The three rotated axis vectors are rounded to 6 decimals before the limits are
            // projected onto them.
            var left = quaternion.GetLeftVector().Round(6);
            var up = quaternion.GetUpVector().Round(6);
            var forward = quaternion.GetForwardVector().Round(6);

            // These casts throw if any translation side is null, so all three translation limits
            // must be set before rotating.
            var positiveLimits = new Point3D((double) MovingLocalX.Positive,
                                        (double) MovingLocalY.Positive,
                                        (double) MovingLocalZ.Positive);
            // Compression limits are negated so that both ends lie on one signed axis; for
            // example, local X then runs from -Negative to +Positive.
            var negativeLimits = new Point3D(-(double) MovingLocalX.Negative,
                                        -(double) MovingLocalY.Negative,
                                        -(double) MovingLocalZ.Negative);

            // Both ends of local X are laid along the rotated left vector, and comparing each with
            // the origin through MaximumSize and MinimumSize gives posProjX and negProjX. Y and Z
            // repeat this with the up and forward vectors.
            var posProjX = left.DeepCopy().Scale(negativeLimits.X).MaximumSize(new Point3D()).Add(
                left.DeepCopy().Scale(positiveLimits.X).MaximumSize(new Point3D()));

            var negProjX = left.DeepCopy().Scale(negativeLimits.X).MinimumSize(new Point3D()).Add(
                left.DeepCopy().Scale(positiveLimits.X).MinimumSize(new Point3D()));

            var posProjY = up.DeepCopy().Scale(negativeLimits.Y).MaximumSize(new Point3D()).Add(
                up.DeepCopy().Scale(positiveLimits.Y).MaximumSize(new Point3D()));

            var negProjY = up.DeepCopy().Scale(negativeLimits.Y).MinimumSize(new Point3D()).Add(
                up.DeepCopy().Scale(positiveLimits.Y).MinimumSize(new Point3D()));

            var posProjZ = forward.DeepCopy().Scale(negativeLimits.Z).MaximumSize(new Point3D()).Add(
                forward.DeepCopy().Scale(positiveLimits.Z).MaximumSize(new Point3D()));

            var negProjZ = forward.DeepCopy().Scale(negativeLimits.Z).MinimumSize(new Point3D()).Add(
                forward.DeepCopy().Scale(positiveLimits.Z).MinimumSize(new Point3D()));


            // Summing the three axis contributions gives the reach of the rotated limits on the
            // positive and negative sides.
            var projPlus = posProjX.Add(posProjY).Add(posProjZ);

            var projNeg = negProjX.Add(negProjY).Add(negProjZ);


            // Negative sides are stored as magnitudes again, and only the translations change; the
            // rotation limits keep their earlier values.
            MovingLocalX.Negative = Math.Abs(projNeg.X);
            MovingLocalY.Negative = Math.Abs(projNeg.Y);
            MovingLocalZ.Negative = Math.Abs(projNeg.Z);

            MovingLocalX.Positive = projPlus.X;
            MovingLocalY.Positive = projPlus.Y;
            MovingLocalZ.Positive = projPlus.Z;

            return this;
        }

        /// <summary>
        /// Merges the two sets side by side through GetMinimumLimit, so a null side in one set
        /// takes the other set's value.
        /// </summary>
        public IPlasticLimits GetMinimumPlasticLimits(IPlasticLimits other)
        {
            return new PlasticLimits
            {
                MovingLocalX = MovingLocalX.GetMinimumLimit(other.MovingLocalX),
                MovingLocalY = MovingLocalY.GetMinimumLimit(other.MovingLocalY),
                MovingLocalZ = MovingLocalZ.GetMinimumLimit(other.MovingLocalZ),
                RotationLocalX = RotationLocalX.GetMinimumLimit(other.RotationLocalX),
                RotationLocalY = RotationLocalY.GetMinimumLimit(other.RotationLocalY),
                RotationLocalZ = RotationLocalZ.GetMinimumLimit(other.RotationLocalZ)
            };
        }

        /// <summary>
        /// Swaps Positive and Negative for the three translations only. The rotation properties are
        /// not assigned, so they keep the 10^6 defaults from the initialisers rather than this
        /// set's values.
        /// </summary>
        public IPlasticLimits Inverse()
        {
            return new PlasticLimits()
            {
                MovingLocalX = new PlasticLimit(MovingLocalX.Positive,MovingLocalX.Negative),
                MovingLocalY = new PlasticLimit(MovingLocalY.Positive, MovingLocalY.Negative),
                MovingLocalZ = new PlasticLimit(MovingLocalZ.Positive, MovingLocalZ.Negative),
            };
        }
    }
}
