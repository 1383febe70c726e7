/*
 * Turns domain materials into StruXML material entries. AddMaterials dispatches on the material
 * type. For steel and concrete it looks up the property record in the unit of work by the
 * material's property guid and writes every value through the fluent builder. The other listed
 * types produce no output. Concrete is deep-copied first, so the simplified material model can
 * rename it and override creep and Poisson values for export alone.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace WelveTia.StruXML.Materials {
	public class MaterialStruXMLBuilder {
		private readonly IFluentStruXML fluentStruXML;
		private readonly IUnitOfWork unitOfWork;

		public MaterialStruXMLBuilder(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork) {
			this.fluentStruXML = fluentStruXML;
			this.unitOfWork = unitOfWork;
		}

		/// <summary>
		/// Every listed type except Steel and Concrete is passed over with no entry. Only a value
		/// outside the listed cases throws ArgumentOutOfRangeException, which ends the loop after
		/// earlier materials have already been added.
		/// </summary>
		public void AddMaterials(IEnumerable<IMaterial> materials) {
			foreach (IMaterial material in materials) {
				switch (material.MaterialType) {
					case MaterialType.Steel:
						Steel(material);
						break;
					case MaterialType.Concrete:
						Concrete(material);
						break;
					case MaterialType.SteelRolled:
						break;
					case MaterialType.SteelColdWorked:
						break;
					case MaterialType.SteelWelded:
						break;
					case MaterialType.Timber:
						break;
					case MaterialType.CrossLaminatedTimber:
						break;
					case MaterialType.OrthotropicShell:
						break;
					case MaterialType.Unknown:
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Copies each stored steel property onto a steel entry. Density is multiplied by 1000
		/// before it is written, so a stored 7.85 becomes 7850. All other values pass through
		/// unchanged.
		/// </summary>
		private void Steel(IMaterial material) {
			ISteel steel = unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid);

			fluentStruXML.AddMaterial()
				.SetName(material.Name)
				.SetGuid(material.Guid)
				.Steel()
				.SetMassDensity(steel.Density * 1000)
				.SetCharacteristicElasticityModulus(steel.CharacteristicElasticityModulus)
				.SetElasticity0(steel.E0)
				.SetElasticity1(steel.E1)
				.SetElasticity2(steel.E2)
				.SetElasticityModulusd0(steel.ElasticityModulusd0)
				.SetElasticityModulusd1(steel.ElasticityModulusd1)
				.SetPoissonsRatio(steel.PoissonRatio)
				.SetPoissonsRatio0(steel.nu0)
				.SetPoissonsRatio1(steel.nu1)
				.SetPoissonsRatio2(steel.nu2)
				.SetIThermalCoefficient(steel.Alpha)
				.SetIThermalCoefficient0(steel.alpha0)
				.SetIThermalCoefficient1(steel.alpha1)
				.SetIThermalCoefficient2(steel.alpha2)
				.SetShearModulus(steel.ShearModulus)
				.SetShearModulus0(steel.G0)
				.SetShearModulus1(steel.G1)
				.SetShearModulus2(steel.G2)
				.SetGammaM0Ultimate(steel.gammaM0Ultimate)
				.SetGammaM0Accident(steel.gammaM0Accident)
				.SetGammaM1Ultimate(steel.gammaM1Ultimate)
				.SetGammaM1Accident(steel.gammaM1Accident)
				.SetGammaM2Ultimate(steel.gammaM2Ultimate)
				.SetGammaM2Accident(steel.gammaM2Accident)
				.SetGammaM5Ultimate(steel.gammaM5Ultimate)
				.SetGammaM5Accident(steel.gammaM5Accident)
				.SetYieldStrength16(steel.Fyk16)
				.SetYieldStrength40(steel.Fyk40)
				.SetYieldStrength63(steel.Fyk63)
				.SetYieldStrength80(steel.Fyk80)
				.SetYieldStrength100(steel.Fyk100)
				.SetYieldStrength150(steel.Fyk150)
				.SetYieldStrength200(steel.Fyk200)
				.SetYieldStrength250(steel.Fyk250)
				.SetYieldStrength400(steel.Fyk400)
				.SetUltimateTensileStrength3(steel.Fuk3)
				.SetUltimateTensileStrength40(steel.Fuk40)
				.SetUltimateTensileStrength100(steel.Fuk100)
				.SetUltimateTensileStrength150(steel.Fuk150)
				.SetUltimateTensileStrength250(steel.Fuk250)
				.SetUltimateTensileStrength400(steel.Fuk400)
				.Build();

		}

		/// <summary>
		/// Builds a concrete entry from deep copies of the material and of its concrete property
		/// record. The changes made for the simplified model therefore stay on the copies and never
		/// touch the objects the repositories returned.
		/// </summary>
		private void Concrete(IMaterial material) {
		
			IMaterial newMaterial = material.DeepCopy();
			IConcrete concrete = unitOfWork.ConcreteMaterialRepository.Get(newMaterial.MaterialPropertyGuid).DeepCopy();
			// In the simplified model a suffix is added to the name and the result is cut to 30
			// characters. A 25-character name plus " Simplified" is 36 long and keeps only its
			// first 30, losing part of the suffix. All four creep values become 3 and Poisson's
			// ratio becomes 0.
			if (unitOfWork.OtherProjectInformationRepository.GetIsSimplifiedMaterialModel()) {
				string name = newMaterial.Name + " Simplified";
				if (name.Length > 30) {
					name = name.Substring(0, 30);
				}
				newMaterial.Name = name;
				concrete.Creep = 3;
				concrete.CreepSLC = 3;
				concrete.CreepSLF = 3;
				concrete.CreepSLS = 3;
				concrete.PoissonRatio = 0;
			}

			// Density gets the same times-1000 scaling as steel. The creep and Poisson values are
			// read from the copied record, so they are the overridden ones whenever the simplified
			// model is on.
			fluentStruXML.AddMaterial()
				.SetName(newMaterial.Name)
				.SetGuid(newMaterial.Guid)
				.Concrete()
				.SetMassDensity(concrete.Density * 1000)
				.SetFck(concrete.CharacteristicCompressiveCylinderStrength)
				.SetFctk(concrete.CharacteristicTensionStrength)
				.SetFctm(concrete.MeanTensionStrength)
				.SetEcm(concrete.MeanElasticityModulus)
				.PartialCoefficientCompressionConcrete(concrete.PartialCoefficientCompressionConcrete)
				.PartialServiceAccidentCoefficientCompressionConcrete(concrete.PartialServiceAccidentCoefficientCompressionConcrete)
				.SetGammaCE(concrete.GammaCe)
				.SetGammaS0(concrete.PartialCoefficientReinforcement)
				.SetGammaS1(concrete.PartialServiceAccidentCoefficientReinforcement)
				.SetAlphaCc(concrete.AlphaCompression)
				.SetAlphaCt(concrete.AlphaTension)
				.SetEpsc3(concrete.YieldStrain3)
				.SetEpscu3(concrete.UltimateStrain3)
				.SetCoefficientOfLinearThermalExpansion(concrete.Alpha)
				.SetDefault()
				.SetCreep(concrete.Creep)
				.SetCreepSLC(concrete.CreepSLC)
				.SetCreepSLF(concrete.CreepSLF)
				.SetCreepSLS(concrete.CreepSLS)
				.SetEcd0(concrete.ElasticityModulusDesignUltimate)
				.SetEcd1(concrete.ElasticityModulusDesignAccident)
				.SetElasticityModulus(concrete.ElasticityModulus)
				.SetRigidityModulus(concrete.RigidityModulus)
				.SetEpsc2(concrete.YieldStrain2)
				.SetEpscu2(concrete.UltimateStrain2)
				.SetCharacteristicCompressiveCubeStrength(concrete.CharacteristicCompressiveCubeStrength)
				.SetGammaCfi(concrete.GammaCfi)
				.SetGammaSfi(concrete.GammaSfi)
				.SetPoissonsRatio(concrete.PoissonRatio)
				.SetShrinkage(concrete.Shrinkage)
				.SetDesignCompressiveCylinderStrengthUltimate(concrete.DesignCompressiveCylinderStrengthUltimate)
				.SetDesignCompressiveCylinderStrengthAccident(concrete.DesignCompressiveCylinderStrengthAccident)
				.Setfctd0(concrete.DesignTensionStrengthUltimate)
				.Setfctd1(concrete.DesignTensionStrengthAccident)
				.ModificationDynamicAnalysis(concrete.ModificationDynamicAnalysis)
				.StabilityReduction(concrete.StabilityReduction)
				.Build();
		}
	}
}
