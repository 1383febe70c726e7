/*
 * Builds the full list of materials for a StruXML model and, as a side effect, the material
 * property records that those materials point to. Convert starts with one fixed steel and one
 * fixed concrete material, then appends what the cross-laminated timber and orthotropic shell
 * converters return, then maps each database material type. For each concrete, steel or timber
 * entry it creates a property object, stores it in the matching list and links it back through
 * MaterialPropertyGuid. The GetConcrete, GetSteel and GetTimber getters read those lists, so they
 * return null until Convert has run. The remaining getters pass straight through to the two
 * injected converters.
 */
using Common.InversionOfControl.Base;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Material;
using Domain.DataTransferObject.Material.Types;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Converter.StruXML;

public class MaterialConverterService : IMaterialConverterService
{
   private readonly global::Domain.File.IO.IDatabaseStruXML databaseStruXML;
   private readonly ICrossLaminatedTimberConverterService crossLaminatedTimberConverterService;
   private readonly IOrthotropicShellConverterService orthotropicShellConverterService;

   /// <summary>
   /// Filled only by Convert. Each one starts with the built-in default record where there is one,
   /// then gains one entry per matching database material.
   /// </summary>
   private List<IConcrete> concreteList;
   private List<ISteel> steelList;
   private List<ITimber> timberList;

   public MaterialConverterService(global::Domain.File.IO.IDatabaseStruXML databaseStruXML,
      ICrossLaminatedTimberConverterService crossLaminatedTimberConverterService, IOrthotropicShellConverterService orthotropicShellConverterService)
   {
      this.databaseStruXML = databaseStruXML;
      this.crossLaminatedTimberConverterService = crossLaminatedTimberConverterService;
      this.orthotropicShellConverterService = orthotropicShellConverterService;
   }

   /// <summary>
   /// Each call re-creates the three lists and generates fresh property Guids with Guid.NewGuid. A
   /// second call therefore links materials to new Guids, and list references taken from the
   /// getters before that call keep the old contents.
   /// </summary>
   public IEnumerable<IMaterial> Convert()
   {
      // The default concrete and steel records carry the same Guids that the two hard-coded
      // materials below use as MaterialPropertyGuid. Seeding the lists here is what lets those
      // materials resolve to a property record.
      concreteList = new List<IConcrete> { DefaultDeltaBeamConcreteMaterial() };
      steelList = new List<ISteel> { DefaultDeltaBeamSteelMaterial() };
      timberList = new List<ITimber>();

      List<IMaterial> materials =
         new List<IMaterial>
         {
            new Material
            {
               Guid = new Guid("35500000-0000-0000-0000-000000000000"),
               MaterialPropertyGuid = new Guid("35510000-0000-0000-0000-000000000000"), Name = "S 335",
               MaterialType = MaterialType.Steel
            },
            new Material
            {
               Guid = new Guid("C3000000-0000-0000-0000-000000000000"),
               MaterialPropertyGuid = new Guid("C3010000-0000-0000-0000-000000000000"), Name = "C30",
               MaterialType = MaterialType.Concrete
            }
         };

      // The converted materials keep this order: the two defaults, then cross-laminated timber,
      // then orthotropic shell, then database materials.
      materials.AddRange(crossLaminatedTimberConverterService.Convert());
      materials.AddRange(orthotropicShellConverterService.Convert());

      // Select is lazy, but AddRange enumerates it right away. That means GetMaterialProperties
      // runs for every database material and fills the lists before Convert returns. A material
      // type that is not concrete, steel or timber throws here and stops the whole conversion.
      materials.AddRange(databaseStruXML.GetMaterials().Select(materialType =>
      {
         var material = new Material
         {
            Guid = new Guid(materialType.Guid), Name = materialType.Name,
            MaterialType = GetMaterialType(materialType)
         };

         // This has to run after the initializer, because GetMaterialProperties chooses its branch
         // from the MaterialType that was just derived.
         material.MaterialPropertyGuid = GetMaterialProperties(material.MaterialType, materialType);
         return material;
      }));

      return materials;
   }

   public IEnumerable<IConcrete> GetConcreteMaterials() => concreteList;

   public IEnumerable<ISteel> GetSteelMaterials() => steelList;

   public IEnumerable<ITimber> GetTimberMaterials() => timberList;

   /// <summary>
   /// The checks run in the order concrete, steel, timber, so the first non-null section wins. An
   /// entry that has both Concrete and Steel set is treated as concrete. A null argument, or an
   /// entry with none of the three sections, throws ArgumentNullException.
   /// </summary>
   private static MaterialType GetMaterialType(Material_type materialType)
   {
      if (materialType == null)
         throw new ArgumentNullException();

      if (materialType.Concrete != null)
         return MaterialType.Concrete;

      if (materialType.Steel != null)
         return MaterialType.Steel;

      if (materialType.Timber != null)
         return MaterialType.Timber;

      IoC.Logger.Fatal("Material not supported");
      throw new ArgumentNullException("Material not supported: " + materialType.Name);
   }

   /// <summary>
   /// Creates one property object from the section of the XML material that matches materialType,
   /// appends it to that type's list, and returns its new Guid. The caller stores that Guid as
   /// MaterialPropertyGuid. A non-Material_type item fails at the cast.
   /// </summary>
   private Guid GetMaterialProperties(MaterialType materialType, object item)
   {
      var materialTypeXML = (Material_type)item;

      switch (materialType)
      {
         case MaterialType.Concrete:
         {
            var materialProperty = materialTypeXML.Concrete;

            // Each direction-dependent value is collapsed to its smallest component. For example,
            // E_0 = 33000, E_1 = 32000 and E_2 = 34000 give ElasticityModulus = 32000.
            // PoissonRatio and Alpha also include the undirected Nu and Alfa in the minimum. The
            // partial and alpha coefficients that may be absent fall back to 1 when null.
            var concrete = new Concrete
            {
               Guid = Guid.NewGuid(), CharacteristicCompressiveCylinderStrength = materialProperty.Fck,
               DesignCompressiveCylinderStrengthUltimate = materialProperty.Fcd_0,
               DesignCompressiveCylinderStrengthAccident = materialProperty.Fcd_1,
               CharacteristicCompressiveCubeStrength = materialProperty.Fck_cube,
               CharacteristicTensionStrength = materialProperty.Fctk,
               DesignTensionStrengthUltimate = materialProperty.Fctd_0,
               DesignTensionStrengthAccident = materialProperty.Fctd_1,
               MeanTensionStrength = materialProperty.Fctm, YieldStrain3 = materialProperty.Epsc3,
               UltimateStrain3 = materialProperty.Epscu3,
               ElasticityModulus = Math.Min(materialProperty.E_0, Math.Min(materialProperty.E_1, materialProperty.E_2)),
               MeanElasticityModulus = materialProperty.Ecm, ElasticityModulusDesignUltimate = materialProperty.Ecd_0,
               ElasticityModulusDesignAccident = materialProperty.Ecd_1,
               RigidityModulus = Math.Min(materialProperty.G_0, Math.Min(materialProperty.G_1, materialProperty.G_2)),
               PoissonRatio = Math.Min(materialProperty.Nu, Math.Min(materialProperty.Nu_0, Math.Min(materialProperty.Nu_1, materialProperty.Nu_2))),
               Alpha = Math.Min(materialProperty.Alfa, Math.Min(materialProperty.Alfa_0, Math.Min(materialProperty.Alfa_1, materialProperty.Alfa_2))),
               Creep = materialProperty.Creep, CreepSLS = materialProperty.Creep_sls,
               CreepSLF = materialProperty.Creep_slf, CreepSLC = materialProperty.Creep_slc,
               Shrinkage = materialProperty.Shrinkage, ModificationDynamicAnalysis = materialProperty.Reduction,
               StabilityReduction = materialProperty.Stability,
               PartialCoefficientCompressionConcrete = materialProperty.GammaC_0 ?? 1,
               PartialServiceAccidentCoefficientCompressionConcrete = materialProperty.GammaC_1 ?? 1,
               PartialCoefficientReinforcement = materialProperty.GammaS_0,
               PartialServiceAccidentCoefficientReinforcement = materialProperty.GammaS_1,
               GammaCe = materialProperty.GammaCE, GammaCfi = materialProperty.GammaCfi,
               GammaSfi = materialProperty.GammaSfi,
               AlphaCompression = materialProperty.AlfaCc ?? 1, AlphaTension = materialProperty.AlfaCt ?? 1,
               Environment = materialProperty.Environment, Density = materialProperty.Mass
            };

            // Epsc2 and Epscu2 are optional. When they are null, YieldStrain2 and UltimateStrain2
            // keep whatever default Concrete gives them and are not forced to zero.
            if (materialProperty.Epsc2 != null)
               concrete.YieldStrain2 = (double)materialProperty.Epsc2;

            if (materialProperty.Epscu2 != null)
               concrete.UltimateStrain2 = (double)materialProperty.Epscu2;

            // Appending to the list is what makes this record visible through
            // GetConcreteMaterials. The returned Guid is the only link from the material to it.
            concreteList.Add(concrete);
            return concrete.Guid;
         }
         case MaterialType.Steel:
         {
            // The three directional values for E, nu, alpha and G are copied one for one, unlike
            // the concrete branch, which reduces them to a minimum. The Fyk and Fuk values are
            // copied field by field as well.
            var materialProperty = materialTypeXML.Steel;
            var steel = new Steel
            {
               Guid = Guid.NewGuid(), E0 = materialProperty.E_0, E1 = materialProperty.E_1, E2 = materialProperty.E_2,
               nu0 = materialProperty.Nu_0, nu1 = materialProperty.Nu_1, nu2 = materialProperty.Nu_2,
               alpha0 = materialProperty.Alfa_0, alpha1 = materialProperty.Alfa_1, alpha2 = materialProperty.Alfa_2,
               G0 = materialProperty.G_0, G1 = materialProperty.G_1, G2 = materialProperty.G_2,
               Fyk16 = materialProperty.Fyk16, Fyk40 = materialProperty.Fyk40, Fyk63 = materialProperty.Fyk63,
               Fyk80 = materialProperty.Fyk80, Fyk100 = materialProperty.Fyk100, Fyk150 = materialProperty.Fyk150,
               Fyk200 = materialProperty.Fyk200, Fyk250 = materialProperty.Fyk250, Fyk400 = materialProperty.Fyk400,
               Fuk3 = materialProperty.Fuk3, Fuk40 = materialProperty.Fuk40, Fuk100 = materialProperty.Fuk100,
               Fuk150 = materialProperty.Fuk150, Fuk250 = materialProperty.Fuk250, Fuk400 = materialProperty.Fuk400,
               gammaM0Ultimate = materialProperty.GammaM0_0, gammaM0Accident = materialProperty.GammaM0_1,
               gammaM1Ultimate = materialProperty.GammaM1_0, gammaM1Accident = materialProperty.GammaM1_1,
               gammaM2Ultimate = materialProperty.GammaM2_0, gammaM2Accident = materialProperty.GammaM2_1,
               CharacteristicElasticityModulus = materialProperty.Ek, ElasticityModulusd0 = materialProperty.Ed_0,
               ElasticityModulusd1 = materialProperty.Ed_1, ShearModulus = materialProperty.G,
               PoissonRatio = materialProperty.Nu, Density = materialProperty.Mass, Alpha = materialProperty.Alfa
            };

            // GammaM5 factors are optional in the source. When they are absent, the Steel defaults
            // stay in place rather than being set to zero.
            if (materialProperty.GammaM5_0 != null)
               steel.gammaM5Ultimate = (double)materialProperty.GammaM5_0;

            if (materialProperty.GammaM5_1 != null)
               steel.gammaM5Accident = (double)materialProperty.GammaM5_1;

            steelList.Add(steel);
            return steel.Guid;
         }
         case MaterialType.Timber:
         {
            // No optional fields are read here, so every timber value comes straight from the XML
            // apart from the two densities.
            var materialProperty = materialTypeXML.Timber;

            // Both densities are divided by 1000 on the way in. For example, Rhok = 420 becomes
            // DensityCharacteristic = 0.42 and Rhomean = 500 becomes Density = 0.5.
            var timber = new Timber
            {
               Guid = Guid.NewGuid(), BendingParallelToGrainCharacteristic = materialProperty.Fmk0,
               BendingPerpendicularToGrainCharacteristic = materialProperty.Fmk90,
               TensionParallelToGrainCharacteristic = materialProperty.Ft0k,
               TensionPerpendicularToGrainCharacteristic = materialProperty.Ft90k,
               CompressionParallelToGrainCharacteristic = materialProperty.Fc0k,
               CompressionPerpendicularToGrainCharacteristic = materialProperty.Fc90k,
               ShearCharacteristic = materialProperty.Fvk,
               ElasticityModulusMeanParallelToGrainMean = materialProperty.E0mean,
               ElasticityModulusMeanPerpendicularToGrainMean = materialProperty.E90mean,
               ElasticityModulusCharacteristic = materialProperty.E005, RigidityModulusMean = materialProperty.Gmean,
               RigidityModulusCharacteristic = materialProperty.G005,
               DensityCharacteristic = materialProperty.Rhok / 1000, Density = materialProperty.Rhomean / 1000
            };

            timberList.Add(timber);
            return timber.Guid;
         }
         // Materials that are not concrete, steel or timber get Guid.Empty as their property link,
         // so they point at no record.
         default:
            return Guid.Empty;
      }
   }

   /// <summary>
   /// Returns a new, fully populated steel record with a fixed Guid. That Guid must stay equal to
   /// the MaterialPropertyGuid of the hard-coded steel material in Convert, or that material loses
   /// its properties. Unlike database steel, both GammaM5 factors are given explicitly.
   /// </summary>
   private static Steel DefaultDeltaBeamSteelMaterial()
   {
      return new Steel
      {
         Guid = new Guid("35510000-0000-0000-0000-000000000000"), E0 = 210_000_000, E1 = 210_000_000,
         E2 = 210_000_000, nu0 = 0.30, nu1 = 0.30, nu2 = 0.30, alpha0 = 0.000012, alpha1 = 0.000012, alpha2 = 0.000012,
         G0 = 80769230, G1 = 80769230, G2 = 80769230, Fyk16 = 355, Fyk40 = 345, Fyk63 = 335,
         Fyk80 = 325, Fyk100 = 315, Fyk150 = 295, Fyk200 = 285, Fyk250 = 275, Fyk400 = 263, Fuk3 = 510, Fuk40 = 470,
         Fuk100 = 470, Fuk150 = 450, Fuk250 = 450, Fuk400 = 450, gammaM0Ultimate = 1.1, gammaM0Accident = 1,
         gammaM1Ultimate = 1.2, gammaM1Accident = 1, gammaM2Ultimate = 1.35, gammaM2Accident = 1, gammaM5Ultimate = 1.1,
         gammaM5Accident = 1, CharacteristicElasticityModulus = 210000, ElasticityModulusd0 = 190909,
         ElasticityModulusd1 = 210000, ShearModulus = 80769, PoissonRatio = 0.3, Density = 7.85, Alpha = 0.000012
      };
   }

   /// <summary>
   /// Returns a new concrete record with a fixed Guid that must stay equal to the
   /// MaterialPropertyGuid of the hard-coded concrete material in Convert. Both strain-2 values are
   /// set here, whereas in the database branch they may stay unset.
   /// </summary>
   private IConcrete DefaultDeltaBeamConcreteMaterial()
   {
      return new Concrete
      {
         Guid = new Guid("C3010000-0000-0000-0000-000000000000"), CharacteristicCompressiveCylinderStrength = 30,
         DesignCompressiveCylinderStrengthUltimate = 20, DesignCompressiveCylinderStrengthAccident = 25,
         CharacteristicCompressiveCubeStrength = 37, CharacteristicTensionStrength = 2,
         DesignTensionStrengthUltimate = 1.33333333333333, DesignTensionStrengthAccident = 1.66666666666667,
         MeanTensionStrength = 2.9, YieldStrain2 = 0.002, UltimateStrain2 = 0.0035, YieldStrain3 = 0.00175,
         UltimateStrain3 = 0.0035, ElasticityModulus = 33000000, MeanElasticityModulus = 33000,
         ElasticityModulusDesignUltimate = 22000, ElasticityModulusDesignAccident = 27500,
         RigidityModulus = 13750000, PoissonRatio = 0.2, Alpha = 0.00001, Creep = 0, CreepSLS = 0, CreepSLF = 0,
         CreepSLC = 0, Shrinkage = 0, ModificationDynamicAnalysis = 1, StabilityReduction = 1,
         PartialCoefficientCompressionConcrete = 1.5, PartialServiceAccidentCoefficientCompressionConcrete = 1.2,
         PartialCoefficientReinforcement = 1.15, PartialServiceAccidentCoefficientReinforcement = 1, GammaCe = 1.2,
         GammaCfi = 1, GammaSfi = 1, AlphaCompression = 1, AlphaTension = 1, Environment = "0", Density = 2.54842
      };
   }

   /// <summary>
   /// The results of these pass-through getters depend on the cross-laminated timber converter's
   /// own state, which its Convert call inside this class's Convert produces.
   /// </summary>
   public IEnumerable<ICrossLaminatedTimber> GetCrossLaminatedTimber() => crossLaminatedTimberConverterService.GetCrossLaminatedTimber();

   public IEnumerable<ICrossLaminatedTimberLayer> GetCrossLaminatedTimberLayer() => crossLaminatedTimberConverterService.GetCrossLaminatedTimberLayer();

   public IEnumerable<ICrossLaminatedTimberReductionFactors> GetCrossLaminatedTimberReductionFactors() => crossLaminatedTimberConverterService.GetCrossLaminatedTimberReductionFactors();

   public IEnumerable<ICrossLaminatedTimberServiceFactors> GetCrossLaminatedTimberServiceFactors() => crossLaminatedTimberConverterService.GetCrossLaminatedTimberServiceFactors();

   /// <summary>
   /// These getters likewise reflect the orthotropic shell converter's state after its Convert has
   /// run as part of this class's Convert.
   /// </summary>
   public IEnumerable<IOrthotropicShell> GetOrthotropicShell() => orthotropicShellConverterService.GetOrthotropicShell();

   public IEnumerable<IOrthotropicShellStiffness> GetOrthotropicShellStiffness() => orthotropicShellConverterService.GetOrthotropicShellStiffness();

   public IEnumerable<IOrthotropicShellStrength> GetOrthotropicShellStrength() => orthotropicShellConverterService.GetOrthotropicShellStrength();

   public IEnumerable<IOrthotropicShellServiceFactors> GetOrthotropicShellServiceFactors() => orthotropicShellConverterService.GetOrthotropicShellServiceFactors();
}
