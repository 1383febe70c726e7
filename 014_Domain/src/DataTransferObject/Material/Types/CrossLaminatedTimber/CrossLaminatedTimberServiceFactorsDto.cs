/*
 * Holds three kdef values for one cross laminated timber material, linked back to it through
 * GuidCrossLaminatedMaterial.
 */
using Common.DataModels;
using System;

namespace Domain.DataTransferObject.Material.Types.CrossLaminatedTimber
{
    public class CrossLaminatedTimberServiceFactorsDto
    {
        public Guid Guid { get; set; }
        public Guid GuidCrossLaminatedMaterial { get; set; }

        public double kdef1 { get; set; }
        public double kdef2 { get; set; }
        public double kdef3 { get; set; }
    }
}
