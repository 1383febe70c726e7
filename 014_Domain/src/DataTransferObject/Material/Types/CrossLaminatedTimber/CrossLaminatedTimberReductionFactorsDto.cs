/*
 * Holds four reduction factors for one cross laminated timber material, labelled by manufacture
 * and type strings and linked by GuidCrossLaminatedMaterial.
 */
using System;

namespace Domain.DataTransferObject.Material.Types.CrossLaminatedTimber
{
    public class CrossLaminatedTimberReductionFactorsDto
    {
        public Guid Guid { get; set; }
        public Guid GuidCrossLaminatedMaterial { get; set; }
        public string Manufacture { get; set; }
        public string Type { get; set; }
        public double r33 { get; set; }
        public double r66 { get; set; }
        public double r77 { get; set; }
        public double r88 { get; set; }
    }
}
