/*
 * Groups six IPlasticLimit values, for three translations and three rotations about local X, Y and
 * Z, into one set that can be rotated. Queries report shear, compression and tension limits,
 * either as doubles or as Point3D vectors. Other operations return an IPlasticLimits for the
 * global or local frame given a Quaternion, a minimum against another set, or the inverse.
 */
using Domain.DataTransferObject.Stiffness;
using System;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IPlasticLimits : ICloneable<IPlasticLimits>, IEquatable<IPlasticLimits>,
        IDto<PlasticLimitsDto>, IObjectRotation<IPlasticLimits>
    {
        IPlasticLimit MovingLocalX { get; set; }

        IPlasticLimit MovingLocalY { get; set; }

        IPlasticLimit MovingLocalZ { get; set; }

        IPlasticLimit RotationLocalX { get; set; }

        IPlasticLimit RotationLocalY { get; set; }

        IPlasticLimit RotationLocalZ { get; set; }

        IPlasticLimits SetLimitsToZero();

        #region Rotation to Axis

        bool HasShearLimit();

        double ShearLimit();

        bool HasCompressionLimit();

        double CompressionNormalForceLimit();

        bool HasTensionLimit();

        /// <summary>
        /// Tension has separate Y and Z limits, while compression has a single normal-force limit.
        /// </summary>
        double TensionYNormalForceLimit();

        double TensionZNormalForceLimit();

        #endregion

        Point3D GetTension();

        Point3D GetCompression();

        /// <summary>
        /// Returns the concrete PlasticLimits class rather than the interface, so callers of this
        /// method depend on that type.
        /// </summary>
        PlasticLimits GetLimit(IStiffnesses stiffnesses);

        IPlasticLimits TransformToGlobal(Quaternion quaternion);

        IPlasticLimits TransformToLocal(Quaternion quaternion);

        IPlasticLimits GetMinimumPlasticLimits(IPlasticLimits other);

        IPlasticLimits Inverse();
    }
}
