/*
 * Reads material and section data for a bar element from the unit of work, for use in bar
 * table-of-contents output. Every lookup starts from the bar mark's start section, and only the
 * first guid the section-material repository returns is used. The material's type picks the typed
 * repository that supplies elasticity or density: concrete, timber, or one branch shared by the
 * four steel variants. It also picks which language string names the material. Types outside these
 * cases fall through to 0 or an empty string. The only state is a language-strings instance, so
 * the methods can be called in any order.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.MaterialTypes;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Element;
using Domain.UnitOfWork;
using MaterialType = Domain.DataTransferObject.Enums.MaterialType;

namespace PREFAB.Print.Tables.Bars.TableOfContent
{
    public class BarInformationService
    {
        #region Private Attributes

        /// <summary>
        /// Created once per service and reused on every call to GetMaterialNameLanguageDependent
        /// for the localized type names.
        /// </summary>
        private readonly MaterialTypesLanguage materialTypesLanguage = new MaterialTypesLanguage();

        #endregion


        #region Public Methods

        /// <summary>
        ///     The method <c>GetElasticity</c> returns the elasticity module of a bar as double
        /// </summary>
        /// <param name="unitOfWork">the unit of work</param>
        /// <param name="barElement">the bar element</param>
        /// <returns>the elasticity module</returns>
        public double GetElasticity(IUnitOfWork unitOfWork, IElementDefinition<IBarMark> barElement)
        {
            // Only the first material of the start section counts. First() throws if the section
            // has no materials, so a bar whose section has none cannot be processed here.
            var materialGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(barElement.Mark.StartSection);
            var material = unitOfWork.MaterialRepository.Get(materialGuids.First());

            // Stays 0 when the material type matches none of the cases below, so such types give 0
            // rather than an error.
            double elasticity = 0;
            switch (material.MaterialType)
            {
                // The concrete branch reads the mean modulus, whereas the steel and timber
                // branches read characteristic values.
                case MaterialType.Concrete:
                    elasticity = unitOfWork.ConcreteMaterialRepository.Get((material.MaterialPropertyGuid))
                        .MeanElasticityModulus;
                    break;
                case MaterialType.Steel:
                case MaterialType.SteelRolled:
                case MaterialType.SteelColdWorked:
                case MaterialType.SteelWelded:
                    elasticity = unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid)
                        .CharacteristicElasticityModulus;
                    break;
                case MaterialType.Timber:
                    elasticity = unitOfWork.TimberMaterialRepository.Get(material.MaterialPropertyGuid)
                        .ElasticityModulusCharacteristic;
                    break;
            }
            return elasticity;
        }

        /// <summary>
        ///     The method <c>GetDensity</c> returns the density from the material linked with the given element
        /// </summary>
        /// <param name="unitOfWork">the unit of work</param>
        /// <param name="barElement">the element which is in the table of contents</param>
        /// <returns>the density</returns>
        public double GetDensity(IUnitOfWork unitOfWork, IElementDefinition<IBarMark> barElement)
        {
            var materialGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(barElement.Mark.StartSection);
            var material = unitOfWork.MaterialRepository.Get(materialGuids.First());

            // Stays 0 for material types not handled by the switch.
            double density = 0;
            switch (material.MaterialType)
            {
                case MaterialType.Concrete:
                    // Every branch multiplies the stored density by 1000, so a stored 2.5 is
                    // returned as 2500.
                    density = unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid).Density * 1000;
                    break;
                case MaterialType.Steel:
                case MaterialType.SteelRolled:
                case MaterialType.SteelColdWorked:
                case MaterialType.SteelWelded:
                    density = unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid).Density *
                              1000;
                    break;
                case MaterialType.Timber:
                    density = unitOfWork.TimberMaterialRepository.Get(material.MaterialPropertyGuid).Density * 1000;
                    break;
            }
            return density;
        }

        public string GetMaterialNameLanguageDependent(IUnitOfWork unitOfWork,
            IElementDefinition<IBarMark> barElement)
        {
            // Same lookup as the other methods: the first material of the bar's start section.
            var material = GetMaterial(unitOfWork, barElement);
            // Returned still empty for material types the switch does not list.
            var materialName = "";
            switch (material.MaterialType)
            {
                case MaterialType.Concrete:
                    materialName = materialTypesLanguage.Concrete.UppercaseFirst();
                    break;
                case MaterialType.Steel:
                case MaterialType.SteelRolled:
                case MaterialType.SteelColdWorked:
                case MaterialType.SteelWelded:
                    // All four steel variants share the single localized steel name.
                    materialName = materialTypesLanguage.Steel.UppercaseFirst();
                    break;
                case MaterialType.Timber:
                    materialName = materialTypesLanguage.Timber.UppercaseFirst();
                    break;
            }
            return materialName;
        }

        public Domain.Models.Dimension.Material.IMaterial GetMaterial(IUnitOfWork unitOfWork,
            IElementDefinition<IBarMark> barElement)
        {
            var materialGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(barElement.Mark.StartSection);
            return unitOfWork.MaterialRepository.Get(materialGuids.First());
        }

        

        #endregion


        /// <summary>
        /// Unlike the material lookups, this reads the section parts of the start section and
        /// returns the first part's NameSize. An empty part list makes First() throw.
        /// </summary>
        public string GetStartSectionName(IUnitOfWork unitOfWork, IElementDefinition<IBarMark> barElement)
        {
            var sectionGuid = barElement.Mark.StartSection;
            var sectionParts = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(sectionGuid);
            return unitOfWork.SectionRepository.Get(sectionParts.First()).NameSize;
        }






    }
}
