/*
 * Gives six motion and rotation values for a bar end. Each is nullable, so a missing value stays
 * distinct from zero.
 */
using System;

namespace Domain.DataTransferObject.EndConditions
{
    public class EndConditionDto
    {
        public Double? MotionX { get; set; }
        public Double? MotionY { get; set; }
        public Double? MotionZ { get; set; }
        public Double? RotationX { get; set; }
        public Double? RotationY { get; set; }
        public Double? RotationZ { get; set; }
    }
}
