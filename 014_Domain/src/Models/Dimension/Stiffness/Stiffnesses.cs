/*
 * Stiffnesses holds six spring stiffnesses for a point: translation and rotation about local X, Y
 * and Z. Each of these Stiffness objects has a Positive and a Negative value. It can start from a
 * preset, from a DTO, or with default Stiffness objects. The query methods test which components
 * are free. Rotate changes the translational components in place when the axes turn, and
 * TransformToGlobal/TransformToLocal run Rotate on a deep copy so the source stays unchanged.
 * Rotation components are never changed by Rotate. Inverse and High build new objects that set
 * only the translational components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Stiffness
{
    public class Stiffnesses : IStiffnesses, ICloneable<IStiffnesses>, IEquatable<IStiffnesses>, IObjectRotation<IStiffnesses>,
        IDto<DataTransferObject.Stiffness.StiffnessesDto>
    {
        public IStiffness MovingLocalX { get; set; } = new Stiffness();
        public IStiffness MovingLocalY { get; set; } = new Stiffness();
        public IStiffness MovingLocalZ { get; set; } = new Stiffness();
        public IStiffness RotationLocalX { get; set; } = new Stiffness();
        public IStiffness RotationLocalY { get; set; } = new Stiffness();
        public IStiffness RotationLocalZ { get; set; } = new Stiffness();

        public Stiffnesses()
        {
        }

        public Stiffnesses(StiffnessPredefined stiffnessPredefined)
        {
            // Every preset starts from the default Stiffness on all six components and overwrites
            // only some of them; Free overwrites none.
            switch (stiffnessPredefined)
            {
                case StiffnessPredefined.Rigid:
                    MovingLocalX = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    MovingLocalY = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    MovingLocalZ = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    // Rotational stiffness is the translational value divided by 180/π, that is
                    // multiplied by π/180: 1e7 × 0.0174533 ≈ 174532.9.
                    RotationLocalX = new Stiffness(Math.Pow(10, 7) / (180 / Math.PI), Math.Pow(10, 7) / (180 / Math.PI));
                    RotationLocalY = new Stiffness(Math.Pow(10, 7) / (180 / Math.PI), Math.Pow(10, 7) / (180 / Math.PI));
                    RotationLocalZ = new Stiffness(Math.Pow(10, 7) / (180 / Math.PI), Math.Pow(10, 7) / (180 / Math.PI));
                    break;
                case StiffnessPredefined.Hinged:
                    MovingLocalX = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    MovingLocalY = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    MovingLocalZ = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    break;
                case StiffnessPredefined.FreeInZ:
                    MovingLocalX = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    MovingLocalY = new Stiffness(Math.Pow(10, 7), Math.Pow(10, 7));
                    break;
                case StiffnessPredefined.Free:
                    break;
                // Any enum value without a case, including an undefined cast integer, throws
                // ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException(nameof(stiffnessPredefined), stiffnessPredefined, null);
            }
        }

        public Stiffnesses(DataTransferObject.Stiffness.StiffnessesDto dto)
        {
            MovingLocalX = new Stiffness(dto.MovingLocalX);
            MovingLocalY = new Stiffness(dto.MovingLocalY);
            MovingLocalZ = new Stiffness(dto.MovingLocalZ);
            RotationLocalX = new Stiffness(dto.RotationLocalX);
            RotationLocalY = new Stiffness(dto.RotationLocalY);
            RotationLocalZ = new Stiffness(dto.RotationLocalZ);
        }

        /// <summary>
        /// Returns true only when all six components report free; the first restrained one ends the
        /// check.
        /// </summary>
        public bool IsFree()
        {
            if (!MovingLocalX.IsFree()) return false;
            if (!MovingLocalY.IsFree()) return false;
            if (!MovingLocalZ.IsFree()) return false;
            if (!RotationLocalX.IsFree()) return false;
            if (!RotationLocalY.IsFree()) return false;
            if (!RotationLocalZ.IsFree()) return false;
            return true;
        }

        /// <summary>
        /// Returns true only when MovingLocalX is restrained and the other five components are all
        /// free.
        /// </summary>
        public bool IsOnlyShear()
        {
            if (MovingLocalX.IsFree()) return false;
            if (!MovingLocalY.IsFree()) return false;
            if (!MovingLocalZ.IsFree()) return false;
            if (!RotationLocalX.IsFree()) return false;
            if (!RotationLocalY.IsFree()) return false;
            if (!RotationLocalZ.IsFree()) return false;

            return true;
        }

        public bool IsOneDirection()
        {
            // Counts the restrained components and returns true when exactly one is restrained.
            // For example, only RotationLocalZ restrained gives true; RotationLocalZ and
            // MovingLocalX restrained give a count of 2, so false.
            return new List<bool>()
            {
                MovingLocalX.IsFree(), MovingLocalY.IsFree(), MovingLocalZ.IsFree(),
                RotationLocalX.IsFree(), RotationLocalY.IsFree(), RotationLocalZ.IsFree()
            }.Count(x => x==false) == 1;
        }

        public IStiffnesses TransformToGlobal(Quaternion quaternion)
        {
            // Deep-copies first because Rotate writes into the object it is called on.
            return DeepCopy().Rotate(quaternion);
        }

        public IStiffnesses TransformToLocal(Quaternion quaternion)
        {
            // Uses the inverse quaternion so the same Rotate routine maps global axes back to
            // local ones.
            return DeepCopy().Rotate(quaternion.Inverse());
        }

        public IStiffnesses DeepCopy()
        {
            return new Stiffnesses
            {
                MovingLocalX = MovingLocalX.DeepCopy(),
                MovingLocalY = MovingLocalY.DeepCopy(),
                MovingLocalZ = MovingLocalZ.DeepCopy(),
                RotationLocalX = RotationLocalX.DeepCopy(),
                RotationLocalY = RotationLocalY.DeepCopy(),
                RotationLocalZ = RotationLocalZ.DeepCopy()
            };
        }

        public IStiffnesses ShallowCopy()
        {
            return (IStiffnesses)MemberwiseClone();
        }

        public DataTransferObject.Stiffness.StiffnessesDto ConvertToDto()
        {
            return new DataTransferObject.Stiffness.StiffnessesDto
            {
                MovingLocalX = ((Stiffness)MovingLocalX).ConvertToDto(),
                MovingLocalY = ((Stiffness)MovingLocalY).ConvertToDto(),
                MovingLocalZ = ((Stiffness)MovingLocalZ).ConvertToDto(),
                RotationLocalX = ((Stiffness)RotationLocalX).ConvertToDto(),
                RotationLocalY = ((Stiffness)RotationLocalY).ConvertToDto(),
                RotationLocalZ = ((Stiffness)RotationLocalZ).ConvertToDto(),
            };
        }

        #region Object

        public bool Equals(IStiffnesses other)
        {
            // A null argument returns false rather than throwing.
            if (ReferenceEquals(null, other)) return false;
            if (!MovingLocalX.Equals(other.MovingLocalX)) return false;
            if (!MovingLocalY.Equals(other.MovingLocalY)) return false;
            if (!MovingLocalZ.Equals(other.MovingLocalZ)) return false;
            if (!RotationLocalX.Equals(other.RotationLocalX)) return false;
            if (!RotationLocalY.Equals(other.RotationLocalY)) return false;
            if (!RotationLocalZ.Equals(other.RotationLocalZ)) return false;

            return true;
        }

        #endregion
        #region IObject

        /// <summary>
        /// Changes this object in place and returns it, rotating only the translational Positive
        /// and Negative values. Each local axis vector is scaled once by the negative stiffness
        /// (stored as a negated value) and once by the positive one. The parts above zero go to the
        /// positive sum and the parts below zero go to the negative sum. For example, if the left
        /// vector is (1,0,0), X keeps Positive Px and Negative Nx. If it is (-1,0,0), pX becomes
        /// (Nx,0,0) and nX becomes (-Px,0,0), so X's Positive and Negative swap.
        /// </summary>
        public IStiffnesses Rotate(Quaternion quaternion)
        {
            // Rounding to 6 decimals clears floating-point residue in the axis vectors. Without
            // it, a component such as 1e-17 would leak a tiny share of one axis's stiffness into
            // another.
            Point3D leftVector = quaternion.GetLeftVector().Round(6);
            Point3D upVector = quaternion.GetUpVector().Round(6);
            Point3D forwardVector = quaternion.GetForwardVector().Round(6);

            Point3D positive = new Point3D(MovingLocalX.Positive, MovingLocalY.Positive, MovingLocalZ.Positive);
            // Negative values are negated so that their scaled parts fall on the opposite side of
            // zero from the positive ones.
            Point3D negative = new Point3D(-MovingLocalX.Negative, -MovingLocalY.Negative, -MovingLocalZ.Negative);

            Point3D pX = leftVector.DeepCopy().Scale(negative.X).MaximumSize(new Point3D()).Add(leftVector.DeepCopy().Scale(positive.X).MaximumSize(new Point3D()));
            Point3D nX = leftVector.DeepCopy().Scale(negative.X).MinimumSize(new Point3D()).Add(leftVector.DeepCopy().Scale(positive.X).MinimumSize(new Point3D()));
            Point3D pY = upVector.DeepCopy().Scale(negative.Y).MaximumSize(new Point3D()).Add(upVector.DeepCopy().Scale(positive.Y).MaximumSize(new Point3D()));
            Point3D nY = upVector.DeepCopy().Scale(negative.Y).MinimumSize(new Point3D()).Add(upVector.DeepCopy().Scale(positive.Y).MinimumSize(new Point3D()));
            Point3D pZ = forwardVector.DeepCopy().Scale(negative.Z).MaximumSize(new Point3D()).Add(forwardVector.DeepCopy().Scale(positive.Z).MaximumSize(new Point3D()));
            Point3D nZ = forwardVector.DeepCopy().Scale(negative.Z).MinimumSize(new Point3D()).Add(forwardVector.DeepCopy().Scale(positive.Z).MinimumSize(new Point3D()));

            var projPlus = pX.Add(pY).Add(pZ);
            var projNeg = nX.Add(nY).Add(nZ);

            // projNeg holds non-positive sums, so Abs turns them back into a magnitude as Negative
            // expects.
            MovingLocalX.Negative = Math.Abs(projNeg.X);
            MovingLocalY.Negative = Math.Abs(projNeg.Y);
            MovingLocalZ.Negative = Math.Abs(projNeg.Z);
            // Positive values are written after the Negative ones, but each line reads only
            // projPlus or projNeg, so this order does not affect the result.
            MovingLocalX.Positive = projPlus.X;
            MovingLocalY.Positive = projPlus.Y;
            MovingLocalZ.Positive = projPlus.Z;

            return this;
        }

        #endregion

        /// <summary>
        /// Builds a new object component by component from Stiffness.GetMinimumStiffness; passing a
        /// null other raises NullReferenceException.
        /// </summary>
        public IStiffnesses GetMinimumStiffnesses(IStiffnesses other)
        {
            return new Stiffnesses
            {
                MovingLocalX = MovingLocalX.GetMinimumStiffness(other.MovingLocalX),
                MovingLocalY = MovingLocalY.GetMinimumStiffness(other.MovingLocalY),
                MovingLocalZ = MovingLocalZ.GetMinimumStiffness(other.MovingLocalZ),

                RotationLocalX = RotationLocalX.GetMinimumStiffness(other.RotationLocalX),
                RotationLocalY = RotationLocalY.GetMinimumStiffness(other.RotationLocalY),
                RotationLocalZ = RotationLocalZ.GetMinimumStiffness(other.RotationLocalZ),
            };
        }

        public IStiffnesses Inverse()
        {
            // Only the translational components are built from each one's Positive and Negative
            // values. The rotational components stay at the default Stiffness, the same state the
            // Free preset leaves.
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness(MovingLocalX.Positive, MovingLocalX.Negative),
                MovingLocalY = new Stiffness(MovingLocalY.Positive, MovingLocalY.Negative),
                MovingLocalZ = new Stiffness(MovingLocalZ.Positive, MovingLocalZ.Negative)
            };
        }

        public IStiffnesses High()
        {
            // Sets all three translational components to 1e9 in both directions and leaves the
            // rotational ones at the default Stiffness.
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness(Math.Pow(10,9), Math.Pow(10,9)),
                MovingLocalY = new Stiffness(Math.Pow(10,9), Math.Pow(10,9)),
                MovingLocalZ = new Stiffness(Math.Pow(10,9), Math.Pow(10,9)),
            };
        }
    }
}
