/*
 * Concrete material model that is its own transfer object. The copy constructor takes the listed
 * properties from a ConcreteDto, DeepCopy builds a new instance through it, and ConvertToDto
 * returns the instance itself. GetDesignCompressiveCylinderStrength picks a partial coefficient by
 * load combination type and scales the characteristic cylinder strength with AlphaCompression.
 */
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Material.Types;

namespace Domain.Models.Dimension.Material.Types {
    public class Concrete : ConcreteDto, IConcrete, IDto<ConcreteDto> {


        public Concrete() {


        }

        /// <summary>
        /// Values are copied field by field, so a property added to ConcreteDto but not assigned
        /// here stays at its default in copies made by DeepCopy.
        /// </summary>
        public Concrete(ConcreteDto dto) {

            Guid = dto.Guid;
            CharacteristicCompressiveCylinderStrength = dto.CharacteristicCompressiveCylinderStrength;
            DesignCompressiveCylinderStrengthUltimate = dto.DesignCompressiveCylinderStrengthUltimate;
            DesignCompressiveCylinderStrengthAccident = dto.DesignCompressiveCylinderStrengthAccident;
            CharacteristicCompressiveCubeStrength = dto.CharacteristicCompressiveCubeStrength;
            CharacteristicTensionStrength = dto.CharacteristicTensionStrength;
            DesignTensionStrengthUltimate = dto.DesignTensionStrengthUltimate;
            DesignTensionStrengthAccident = dto.DesignTensionStrengthAccident;
            MeanTensionStrength = dto.MeanTensionStrength;
            YieldStrain2 = dto.YieldStrain2;
            UltimateStrain2 = dto.UltimateStrain2;
            YieldStrain3 = dto.YieldStrain3;
            UltimateStrain3 = dto.UltimateStrain3;
            ElasticityModulus = dto.ElasticityModulus;
            MeanElasticityModulus = dto.MeanElasticityModulus;
            ElasticityModulusDesignUltimate = dto.ElasticityModulusDesignUltimate;
            ElasticityModulusDesignAccident = dto.ElasticityModulusDesignAccident;
            RigidityModulus = dto.RigidityModulus;
            PoissonRatio = dto.PoissonRatio;
            Alpha = dto.Alpha;
            Creep = dto.Creep;
            CreepSLS = dto.CreepSLS;
            CreepSLF = dto.CreepSLF;
            CreepSLC = dto.CreepSLC;
            Shrinkage = dto.Shrinkage;
            ModificationDynamicAnalysis = dto.ModificationDynamicAnalysis;
            StabilityReduction = dto.StabilityReduction;

            PartialCoefficientCompressionConcrete = dto.PartialCoefficientCompressionConcrete;
            PartialServiceAccidentCoefficientCompressionConcrete = dto.PartialServiceAccidentCoefficientCompressionConcrete;
            PartialCoefficientReinforcement = dto.PartialCoefficientReinforcement;
            PartialServiceAccidentCoefficientReinforcement = dto.PartialServiceAccidentCoefficientReinforcement;
            GammaCe = dto.GammaCe;
            GammaCfi = dto.GammaCfi;
            GammaSfi = dto.GammaSfi;
            AlphaCompression = dto.AlphaCompression;
            AlphaTension = dto.AlphaTension;
            Environment = dto.Environment;
            Density = dto.Density;


        }

        /// <summary>
        /// Returns AlphaCompression times the characteristic strength, divided by the coefficient
        /// that matches the combination. For example, AlphaCompression 0.85, strength 30 and
        /// coefficient 1.5 give 25.5 / 1.5 = 17.
        /// </summary>
        public double GetDesignCompressiveCylinderStrength(LoadCombinationType loadCombinationType) {

            if (loadCombinationType == LoadCombinationType.Ultimate) {

                return (AlphaCompression * CharacteristicCompressiveCylinderStrength) / PartialCoefficientCompressionConcrete;

            } else if (loadCombinationType==LoadCombinationType.Accident || loadCombinationType == LoadCombinationType.AccidentSeismic) {
                // Both accident kinds share the accident coefficient. Because this is double
                // arithmetic, a zero coefficient here or in the ultimate branch gives infinity or
                // NaN rather than an exception.
                return (AlphaCompression * CharacteristicCompressiveCylinderStrength) / PartialServiceAccidentCoefficientCompressionConcrete;

            }
            // Every other load combination type falls through to the unreduced characteristic
            // value.
            return CharacteristicCompressiveCylinderStrength;
        }


        public IConcrete DeepCopy() {

            // Goes through the copy constructor, so only the properties assigned there carry over.
            return new Concrete(this);
           
        }
        public ConcreteDto ConvertToDto() {
            // Returns this same object, not a copy, so edits to the returned DTO change this
            // model.
            return this;

        }
    }
}
