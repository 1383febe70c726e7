/*
 * Groups six read-only IStiffness components, for three translations and three rotations in local
 * axes. The set can be moved into the global or local frame through a Quaternion, reduced to a
 * minimum against another set, or inverted. Predicates report whether the set is free, shear-only
 * or one-directional.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Stiffness;
using System;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IStiffnesses : ICloneable<IStiffnesses>, IEquatable<IStiffnesses>, IObjectRotation<IStiffnesses>
    {
        IStiffness MovingLocalX { get; }

        IStiffness MovingLocalY { get; }

        IStiffness MovingLocalZ { get; }

        IStiffness RotationLocalX { get; }

        IStiffness RotationLocalY { get; }

        IStiffness RotationLocalZ { get; }

        bool IsFree();

        bool IsOnlyShear();

        bool IsOneDirection();

        IStiffnesses TransformToGlobal(Quaternion quaternion);

        IStiffnesses TransformToLocal(Quaternion quaternion);

        IStiffnesses GetMinimumStiffnesses(IStiffnesses other);

        IStiffnesses Inverse();
    }

    /// <summary>
    /// Numbering starts at 1, so default(StiffnessPredefined), which is 0, matches no named member.
    /// An unset field of this type therefore reads as a value outside this list.
    /// </summary>
    public enum StiffnessPredefined
    {
        Rigid = 1,
        Hinged = 2,
        FreeInZ = 3,
        Free = 4
    }
}
