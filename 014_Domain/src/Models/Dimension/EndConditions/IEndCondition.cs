/*
 * Holds six nullable doubles for motion and rotation about X, Y and Z. Null is a separate state
 * from any number, and copies come through ICloneable.
 */
using System;
using Common.FileManagement;

namespace Domain.Models.Dimension.EndConditions
{
    public interface IEndCondition : ICloneable<IEndCondition>
    {
        double? MotionX { get; set; }
        double? MotionY { get; set; }
        double? MotionZ { get; set; }
        double? RotationX { get; set; }
        double? RotationY { get; set; }
        double? RotationZ { get; set; }
    }
}
