/*
 * Stores one concrete material's values as independent numbers; nothing here derives one from
 * another, so design, mean and characteristic values must be kept consistent by whoever fills
 * them.
 */
using System;

namespace Domain.DataTransferObject.Material.Types
{
    /// <summary>
    /// Strengths, strains, moduli and partial coefficients of a concrete material, keyed by its Guid.
    /// </summary>
    public class ConcreteDto
    {
        /// <summary>
        /// Matched by a MaterialDto's MaterialPropertyGuid, not by that material's own Guid.
        /// </summary>
        public Guid Guid { get; set; }
        public double Density { get; set; }
        public double CharacteristicCompressiveCylinderStrength { get; set; }
        /// <summary>
        /// Ultimate and Accident values are stored as separate properties, here and for tension
        /// strength and design modulus; each design situation reads its own property.
        /// </summary>
        public double DesignCompressiveCylinderStrengthUltimate { get; set; }
        public double DesignCompressiveCylinderStrengthAccident { get; set; }
        public double CharacteristicCompressiveCubeStrength { get; set; }
        public double CharacteristicTensionStrength { get; set; }
        public double DesignTensionStrengthUltimate { get; set; }
        public double DesignTensionStrengthAccident { get; set; }
        public double MeanTensionStrength { get; set; }
        public double YieldStrain2 { get; set; }
        public double UltimateStrain2 { get; set; }
        /// <summary>
        /// Unlike the strain-2 pair, these are nullable, so a missing value stays null instead of
        /// reading as 0; readers must check HasValue.
        /// </summary>
        public double? YieldStrain3 { get; set; }
        public double? UltimateStrain3 { get; set; }
        public double ElasticityModulus { get; set; }
        public double MeanElasticityModulus { get; set; }
        public double ElasticityModulusDesignUltimate { get; set; }
        public double ElasticityModulusDesignAccident { get; set; }
        public double RigidityModulus { get; set; }
        public double PoissonRatio { get; set; }
        public double Alpha { get; set; }
        /// <summary>
        /// Creep and its three variants are four separate stored numbers; none falls back to
        /// another when unset.
        /// </summary>
        public double Creep { get; set; }
        public double CreepSLS { get; set; }
        public double CreepSLF { get; set; }
        public double CreepSLC { get; set; }
        public double Shrinkage { get; set; }
        public double ModificationDynamicAnalysis { get; set; }
        public double StabilityReduction { get; set; }
        public double PartialCoefficientCompressionConcrete { get; set; }
        public double PartialServiceAccidentCoefficientCompressionConcrete { get; set; }
        public double PartialCoefficientReinforcement { get; set; }
        public double PartialServiceAccidentCoefficientReinforcement { get; set; }
        public double GammaCe { get; set; }
        public double GammaCfi { get; set; }
        public double GammaSfi { get; set; }
        public double AlphaCompression { get; set; }
        public double AlphaTension { get; set; }
        /// <summary>
        /// Free text that may be null; no set of allowed values is checked here.
        /// </summary>
        public string Environment { get; set; }
    }
}
