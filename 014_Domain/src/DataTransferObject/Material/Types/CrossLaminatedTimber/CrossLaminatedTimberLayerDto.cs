/*
 * Describes one layer of a cross laminated timber material, linked by GuidCrossLaminatedMaterial.
 * It holds the layer's thickness, angle, elastic and shear moduli, density and strengths. Several
 * layers can share one material Guid, and no field records their order.
 */
using Common.DataModels;
using Domain.DataModels;
using System;


namespace Domain.DataTransferObject.Material.Types.CrossLaminatedTimber
{
    public class CrossLaminatedTimberLayerDto
    {
        public Guid Guid { get; set; }
        public Guid GuidCrossLaminatedMaterial { get; set; }
        public String MaterialName { get; set; }
        //mm
        public double Thickness { get; set; }
        //grad
        public double Theta { get; set; }
        //N/mm2
        public double Ex { get; set; }
        /// <summary>
        /// No unit is marked for this property or for nuxy, unlike the neighbouring moduli.
        /// </summary>
        public double Ey { get; set; }
        public double nuxy { get; set; }
        //N/mm2
        public double Gxy { get; set; }
        //N/mm2
        public double Gxz { get; set; }
        //N/mm2
        public double Gyz { get; set; }
        //kg/m3
        public double Density { get; set; }
        /// <summary>
        /// These six strengths share names with the TimberDto properties, and no units are marked
        /// for them or for fxyk through fTork.
        /// </summary>
        public double BendingParallelToGrainCharacteristic { get; set; }
        public double BendingPerpendicularToGrainCharacteristic { get; set; }
        public double TensionParallelToGrainCharacteristic { get; set; }
        public double TensionPerpendicularToGrainCharacteristic { get; set; }
        public double CompressionParallelToGrainCharacteristic { get; set; }
        public double CompressionPerpendicularToGrainCharacteristic { get; set; }
        public double fxyk { get; set; }
        public double fvk { get; set; }
        public double fRk { get; set; }
        public double fTork { get; set; }
    }
}
