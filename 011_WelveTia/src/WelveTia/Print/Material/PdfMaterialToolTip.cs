/*
 * Builds material property text for tooltips on slab marks, bar marks and anchorages, and returns
 * it as a StringBuilder. Each public overload first stores the load combination guid in a field.
 * The concrete design strength and the anchorage partial coefficient read that field later. Each
 * material block is started in the shared materialProperties field by BuildMaterialInformation and
 * then filled by per-type helpers. A block is a heading naming the material kind, then property
 * lines, then the density. Because these fields are shared, calls on the same instance must not
 * overlap.
 */
using System.Linq;
using System;
using System.Text;
using Common.ExtensionMethods;
using Common.Language.MaterialTypes;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Material;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Style;

namespace WelveTia.Print.Material
{

	public class PdfMaterialToolTip
	{
		private readonly IPdfBuilder pdfBuilder;
		private readonly IUnitOfWork unitOfWork;
		private readonly IMaterialService materialService;
		private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
		private readonly MaterialTypesLanguage materialTypesLanguage = new MaterialTypesLanguage();

        public PdfMaterialToolTip(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, IMaterialService materialService)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
        }

        /// <summary>
        /// Replaced at the start of every BuildMaterialInformation call. All property helpers
        /// append to it, so they only work during that call.
        /// </summary>
        private FluentPDF.Text.Regular.IRegularTextBuilder materialProperties;
        
        /// <summary>
        /// Written by every public overload before any text is built.
        /// </summary>
        protected Guid LoadCombinationGuid;

        public StringBuilder MaterialInformation(ISlabMark slabMark, Guid loadCombinationGuid)
        {
	        LoadCombinationGuid = loadCombinationGuid;
	        return BuildMaterialInformation(slabMark.Material);
        }

		public StringBuilder MaterialInformation(IBarMark barMark, Guid loadCombinationGuid)
		{
			LoadCombinationGuid = loadCombinationGuid;
			// A bar mark can use several materials. Duplicates are removed and the rest are
			// ordered by name, and each gets its own text block.
			var distinctMaterials = materialService.GetMaterials(barMark).Distinct().OrderBy(x => x.Name);
			var stringBuilder = new StringBuilder();
			// Makes the line break go only between blocks, never before the first one.
			var first = true;
			foreach (var material in distinctMaterials)
			{
				if (!first)
				{
					stringBuilder.AppendLine();
				}
				stringBuilder.Append(BuildMaterialInformation(material.Guid));
				first = false;
			}
			return stringBuilder;
		}

		public StringBuilder MaterialInformation(IAnchorage anchorage, Guid loadCombinationGuid)
		{
			LoadCombinationGuid = loadCombinationGuid;
			// Only the first material of the truss mark is described. An empty material list makes
			// First throw an InvalidOperationException.
			var materials = materialService.GetMaterials(anchorage.Truss.Mark);
			return BuildMaterialInformation(materials.First().Guid, anchorage);
		}

        private StringBuilder BuildMaterialInformation(Guid materialGuid, IAnchorage anchorage = null)
        {
	        // Starts with the material-properties label. The type switch then appends ", " and the
	        // material kind, underlined, on the same line.
	        materialProperties = pdfBuilder.Add.Text(printingLanguage.MaterialProperties);
	        CreateMaterialProperties(materialGuid, anchorage);
	        return materialProperties.GetStringBuilder();
        }
        
        private void CreateMaterialProperties(Guid materialGuid, IAnchorage anchorage = null)
        {
	        var material = unitOfWork.MaterialRepository.Get(materialGuid);

	        // Any material type not listed here throws an ArgumentOutOfRangeException.
	        switch (material.MaterialType)
	        {
		        case MaterialType.Steel:
		        case MaterialType.SteelRolled:
		        case MaterialType.SteelWelded:
		        case MaterialType.SteelColdWorked:
			        // All steel kinds share the steel heading and steel
			        // properties.
			        materialProperties.Append(", " + materialTypesLanguage.Steel.UppercaseFirst()).TextStyle.UnderLine().Return().AppendLine();
			        SteelProperties(material, anchorage);
			        break;

		        case MaterialType.Concrete:
			        materialProperties.Append(", " + materialTypesLanguage.Concrete.UppercaseFirst()).TextStyle.UnderLine().Return().AppendLine();
			        ConcreteProperties(material);
			        break;

		        case MaterialType.Timber:
			        materialProperties.Append(", " + materialTypesLanguage.Timber.UppercaseFirst()).TextStyle.UnderLine().Return().AppendLine();
			        TimberProperties(material);
			        // Timber gets an extra line break after its density; cross-laminated timber
			        // does not.
			        materialProperties.AppendLine();
			        break;

		        case MaterialType.CrossLaminatedTimber:
			        materialProperties.Append(", " + materialTypesLanguage.CrossLaminatedTimber.UppercaseFirst()).TextStyle.UnderLine().Return().AppendLine();
			        TimberProperties(material);
			        break;

		        default:
			        throw new ArgumentOutOfRangeException();
	        }
        }

        private void SteelProperties(IMaterial material, IAnchorage anchorage)
        {
        	var steel = materialService.GetSteel(material);

        	// Without an anchorage, the steel's name is printed. With one, the yield strength
        	// lines are printed instead.
        	if (anchorage == null)
        	{
        		materialProperties.Append(material.Name);
        		materialProperties.AppendLine();
        	}

        	else
        	{
        		YieldStrength(steel, anchorage);
        	}
			
			Density(material);
        }

        private void ConcreteProperties(IMaterial material)
        {
	        var concreteMaterial = materialService.GetConcrete(material);

	        materialProperties.AppendMath("f").AppendMathSubscript("ck").AppendEqual().Append(concreteMaterial.CharacteristicCompressiveCylinderStrength).Append(" MPa").AppendLine();
			
	        // With no matching load combination, the Unknown type is used, so the characteristic
	        // strength stands as the design strength.
	        var loadCombinationType = unitOfWork.LoadCombinationRepository.Get(LoadCombinationGuid)?.LoadCombinationType ?? DataStructureDimension.Enums.LoadCombinationType.Unknown;
	        
	        // The design strength line appears only when the print settings ask for calculation
	        // checks.
	        if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
	        {
		        materialProperties.AppendMath("f").AppendMathSubscript("cd").AppendEqual().Append(concreteMaterial.GetDesignCompressiveCylinderStrength(loadCombinationType)).Append(" MPa").AppendLine();
	        }
	        Density(material);
        }

        private void CrossLaminatedTimberProperties(IMaterial material)
        {
	        Density(material);
        }
        
        private void TimberProperties(IMaterial material)
        {
	        Density(material);
        }
        
        private void YieldStrength(ISteel steel, IAnchorage anchorage = null)
        {
			// The stored value is what the design yield strength is divided from.
			var yieldStrengthNumber = steel.GetMinimumYieldStrength();
			materialProperties.AppendMath("f").AppendMathSubscript("yk").AppendEqual().Append(steel.GetMinimumYieldStrength()).Append(" MPa").AppendLine();
			
			if (anchorage != null)
			{
				DesignYieldStrength(yieldStrengthNumber, anchorage);
			}
        }
        
        private void DesignYieldStrength(double yieldStrength, IAnchorage anchorage)
        {
	        if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
	        {
		        // Design yield strength is the characteristic value divided by the anchorage's
		        // partial coefficient for the stored combination; for example, 500 / 1.15 prints
		        // about 434.8 MPa.
		        materialProperties.AppendMath("f").AppendMathSubscript("yd").AppendEqual().Append(yieldStrength / anchorage.GetPartialCoefficient(LoadCombinationGuid)).Append(" MPa").AppendLine();
	        }
        }

        private void Density(IMaterial material)
        {
			// The service's density is multiplied by 1000 before printing, so a value of 2.5
			// prints as 2500 kg/m³. No line break follows, which is why the timber case adds one
			// itself.
			materialProperties.AppendMath("ρ").AppendEqual().Append(materialService.GetDensity(material) * 1000).Append(" kg/m").AppendMathSuperscript("3");
        }
	}
}
