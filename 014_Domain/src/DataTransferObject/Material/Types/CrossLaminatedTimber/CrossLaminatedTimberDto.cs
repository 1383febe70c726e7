/*
 * Holds per-material settings for cross laminated timber as doubles plus an integer ServiceClass.
 * Layer, reduction factor and service factor records carry GuidCrossLaminatedMaterial to link to
 * it.
 */
using Common.DataModels;
using Domain.DataModels;
using System;


namespace Domain.DataTransferObject.Material.Types.CrossLaminatedTimber
{
    public class CrossLaminatedTimberDto
    {
        public Guid Guid { get; set; }
        public double gammaMUltimate { get; set; }
        public double gammaMAccident { get; set; }
        public double kDefUltimate { get; set; }
        public double kDefQuasi { get; set; }
        public double kDefFrequent { get; set; }
        public double kDefCharacteristic { get; set; }
        public int ServiceClass { get; set; }
        public double SystemFactor { get; set; }
    }
}
