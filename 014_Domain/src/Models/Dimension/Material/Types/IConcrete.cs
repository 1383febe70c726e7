/*
 * Describes concrete properties: characteristic, mean and design strengths in compression and
 * tension, strains, elastic and rigidity moduli, creep and shrinkage values, partial coefficients
 * and an environment string. Density comes from IMaterialType. Design values come in Ultimate and
 * Accident variants, and GetDesignCompressiveCylinderStrength takes a load combination type as
 * input.
 */
using DataStructureDimension.Enums;

namespace Domain.Models.Dimension.Material.Types
{
    public interface IConcrete : IMaterialType
    {
        double CharacteristicCompressiveCylinderStrength { get; set; }
        double DesignCompressiveCylinderStrengthUltimate { get; set; }
        double DesignCompressiveCylinderStrengthAccident { get; set; }
        double CharacteristicCompressiveCubeStrength { get; set; }
        double CharacteristicTensionStrength { get; set; }
        double DesignTensionStrengthUltimate { get; set; }
        double DesignTensionStrengthAccident { get; set; }
        double MeanTensionStrength { get; set; }
        double YieldStrain2 { get; set; }
        double UltimateStrain2 { get; set; }
        /// <summary>
        /// Only this strain pair is nullable, so code that reads YieldStrain3 or UltimateStrain3
        /// must allow for a missing value, while YieldStrain2 and UltimateStrain2 always hold a
        /// number.
        /// </summary>
        double? YieldStrain3 { get; set; }
        double? UltimateStrain3 { get; set; }
        double ElasticityModulus { get; set; }
        double MeanElasticityModulus { get; set; }
        double ElasticityModulusDesignUltimate { get; set; }
        double ElasticityModulusDesignAccident { get; set; }
        double RigidityModulus { get; set; }
        double PoissonRatio { get; set; }
        double Alpha { get; set; }
        double Creep { get; set; }
        double CreepSLS { get; set; }
        double CreepSLF { get; set; }
        double CreepSLC { get; set; }
        double Shrinkage { get; set; }
        double ModificationDynamicAnalysis { get; set; }
        double StabilityReduction { get; set; }
        double PartialCoefficientCompressionConcrete { get; set; }
        double PartialServiceAccidentCoefficientCompressionConcrete { get; set; }
        double PartialCoefficientReinforcement { get; set; }
        double PartialServiceAccidentCoefficientReinforcement { get; set; }
        double GammaCe { get; set; }
        double GammaCfi { get; set; }
        double GammaSfi { get; set; }
        double AlphaCompression { get; set; }
        double AlphaTension { get; set; }
        string Environment { get; set; }

        double GetDesignCompressiveCylinderStrength(LoadCombinationType loadCombinationType);

        /// <summary>
        /// DeepCopy returns IConcrete and is separate from IMaterial.DeepCopy, because IConcrete
        /// derives from IMaterialType and not from IMaterial.
        /// </summary>
        IConcrete DeepCopy();
    }
}
