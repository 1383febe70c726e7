/*
 * Computes concrete design quantities for a material looked up by Guid: the design compressive
 * strength, the ν1 effectiveness factor, and the plate shear limit 0.5 × ν1 × strength in design,
 * ultimate and characteristic forms. Each method loads the material from MaterialRepository, turns
 * it into an IConcrete through the material service and reads the characteristic cylinder strength
 * fck from it. The load-combination variants take the partial coefficient from
 * IConcretePartialCoefficient instead of the concrete itself. Non-concrete materials give 0 from
 * the strength and factor methods, and 10^9 from the shear-limit methods.
 */
using System;
using Common.Enum;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Material;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;

namespace WelveTia.Services.Material
{
    public class ConcreteDesignValues : IConcreteDesignValues
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        private readonly IConcretePartialCoefficient concretePartialCoefficient;

        public ConcreteDesignValues(IUnitOfWork unitOfWork, IMaterialService materialService, IConcretePartialCoefficient concretePartialCoefficient)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.concretePartialCoefficient = concretePartialCoefficient;
        }

        public double DesignCompressionZoneValue(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                IoC.Logger.Warn($"Shell material not supported");
                return 0;
            }

            IConcrete concrete = materialService.GetConcrete(material);
            double concreteCharacteristicCompressiveCylinderStrength = concrete.CharacteristicCompressiveCylinderStrength;
            // Design strength from the concrete's own values is α·fck/γc, so α = 1.0, fck = 30 and
            // γc = 1.5 give 20. A non-concrete material logs a warning and gives 0.
            return (concrete.AlphaCompression * concreteCharacteristicCompressiveCylinderStrength) / concrete.PartialCoefficientCompressionConcrete;
        }
        
        public double DesignCompressionZoneValue(Guid materialGuid, Guid loadCombinationGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                IoC.Logger.Warn($"Shell material not supported");
                return 0;
            }

            IConcrete concrete = materialService.GetConcrete(material);
            double concreteCharacteristicCompressiveCylinderStrength = concrete.CharacteristicCompressiveCylinderStrength;
            // The partial coefficient depends on the load combination, and no alpha factor is
            // applied here, so fck = 30 with a coefficient of 1.5 gives 20.
            double partialCoefficient = concretePartialCoefficient.ConcreteCompression(concrete, loadCombinationGuid);
            return concreteCharacteristicCompressiveCylinderStrength / partialCoefficient;
        }

        /// <summary>
        /// The ν1 factor for reducing the shear capacity of the concrete around the reinforcement
        /// </summary>
        public double EffectivenessFactor(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                IoC.Logger.Warn($"Shell material not supported");
                return 0;
            }

            IConcrete concrete = materialService.GetConcrete(material);
            double concreteCharacteristicCompressiveCylinderStrength = concrete.CharacteristicCompressiveCylinderStrength;

            // The national annex of the project picks the ν1 formula. Denmark and every other
            // annex use 0.6·(1 − fck/250), so fck = 30 gives 0.528.
            NationalAnnexEnum nationalAnnex = unitOfWork.OtherProjectInformationRepository.GetNationalAnnex();
            switch (nationalAnnex)
            {
                case NationalAnnexEnum.Denmark:
                    return 0.6 * (1 - (concreteCharacteristicCompressiveCylinderStrength / 250));
                case NationalAnnexEnum.Finland:
                    // Finland uses 0.7 − fck/200 with a floor of 0.45: fck = 30 gives 0.55, while
                    // fck = 60 gives 0.4, which is raised to 0.45.
                    return Math.Max((0.7 - (concreteCharacteristicCompressiveCylinderStrength / 200)), 0.45);
                default:
                    return 0.6 * (1 - (concreteCharacteristicCompressiveCylinderStrength / 250));
            }
        }

        /// <summary>
        /// The Vrdmax applicable for plates is given as 0,5 × ν1 × Fcd
        /// </summary>
        public double UpperShearLimit(Guid materialGuid, Guid loadCombinationGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material == null)
            {
                // A material missing from the repository gives 10^9 without computing ν1 or a
                // strength.
                return Math.Pow(10, 9);
            }

            // ν1 is computed before the type check, so for a non-concrete material
            // EffectivenessFactor logs its warning and returns 0 before this method returns 10^9.
            double effectivenessFactor = EffectivenessFactor(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                return Math.Pow(10, 9);
            }

            double designCompressionZoneValue = DesignCompressionZoneValue(materialGuid, loadCombinationGuid);
            // Combines ν1 with the load-combination design strength: ν1 = 0.528 and a strength of
            // 20 give 0.5 × 0.528 × 20 = 5.28.
            return 0.5 * effectivenessFactor * designCompressionZoneValue;
        }

        /// <summary>
        /// The Vrdmax applicable for plates is given as 0,5 × ν1 × Fcd
        /// </summary>
        public double UpperShearLimitUltimate(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material == null)
            {
                return Math.Pow(10, 9);
            }

            double effectivenessFactor = EffectivenessFactor(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                return Math.Pow(10, 9);
            }
            
            IConcrete concrete = materialService.GetConcrete(material);
            // Uses fck/γc with the concrete's own partial coefficient, without the load
            // combination or the alpha factor. So fck = 30 and γc = 1.5 give 20, and with ν1 =
            // 0.528 the result is 5.28.
            double designCompressionZoneValue = concrete.CharacteristicCompressiveCylinderStrength / concrete.PartialCoefficientCompressionConcrete;
            return 0.5 * effectivenessFactor * designCompressionZoneValue;
        }
        
        /// <summary>
        /// The Vrdmax applicable for plates is given as 0,5 × ν1 × Fcd
        /// </summary>
        public double UpperShearLimitCharacteristic(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material == null)
            {
                return Math.Pow(10, 9);
            }

            double effectivenessFactor = EffectivenessFactor(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                return Math.Pow(10, 9);
            }
            
            IConcrete concrete = materialService.GetConcrete(material);
            double characteristicCompressiveCylinderStrength = concrete.CharacteristicCompressiveCylinderStrength;
            // Uses fck with no partial coefficient: fck = 30 and ν1 = 0.528 give 0.5 × 0.528 × 30
            // = 7.92.
            return 0.5 * effectivenessFactor * characteristicCompressiveCylinderStrength;
        }
    }
}
