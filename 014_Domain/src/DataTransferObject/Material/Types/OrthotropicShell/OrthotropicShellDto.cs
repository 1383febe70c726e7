/*
 * Holds per-material settings for an orthotropic shell material, with properties identical to
 * those of CrossLaminatedTimberDto. Stiffness, strength and service factor records link to it by
 * GuidOrthotropicShellMaterial.
 */
using Common.DataModels;
using System;


namespace Domain.DataTransferObject.Material.Types.OrthotropicShell
{
    public class OrthotropicShellDto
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
