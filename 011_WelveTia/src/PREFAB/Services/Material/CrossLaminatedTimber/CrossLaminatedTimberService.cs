/*
 * Derives mass properties of cross laminated timber from its layers. Each public method starts
 * from a generic material guid and follows its MaterialPropertyGuid to the timber record or its
 * layers. GetDensity and GetWeightPerSquareMeter both build on GetLayers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.Services.Material.CrossLaminatedTimber;
using Domain.UnitOfWork;

namespace PREFAB.Services.Material.CrossLaminatedTimber
{
    public class CrossLaminatedTimberService : ICrossLaminatedTimberService
    {
        private readonly IUnitOfWork unitOfWork;

        
        public CrossLaminatedTimberService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        
        /// <summary>
        /// Density is the total weight per square meter divided by the total layer thickness. For
        /// example, layers weighing 30 and 60 with thicknesses 0.04 and 0.08 give 90 / 0.12 / 1000
        /// = 0.75. With no layers both sums stay 0, and the double division yields NaN.
        /// </summary>
        public double GetDensity(Guid materialGuid)
        {
            IEnumerable<ICrossLaminatedTimberLayer> layers = GetLayers(materialGuid);
            double weight = 0;
            double height = 0;
            foreach (ICrossLaminatedTimberLayer crossLaminatedTimberLayer in layers)
            {
                weight += crossLaminatedTimberLayer.GetWeightPerSquareMeter();
                height += crossLaminatedTimberLayer.Thickness;
            }

            // Cross laminated timber density should be in tons, database uses kilograms
            return weight / height / 1000;
        }


        public double GetWeightPerSquareMeter(Guid materialGuid)
        {
            // Adds up the same per-layer values as GetDensity, but does not divide by thickness or
            // convert units.
            return GetLayers(materialGuid).Sum(crossLaminatedTimberLayer => crossLaminatedTimberLayer.GetWeightPerSquareMeter());
        }


        public ICrossLaminatedTimber GetCrossLaminatedTimber(Guid materialGuid)
        {
            Domain.Models.Dimension.Material.IMaterial material = unitOfWork.MaterialRepository.Get(materialGuid);
            return unitOfWork.CrossLaminatedTimberRepository.Get(material.MaterialPropertyGuid);
        }


        /// <summary>
        /// Layers are fetched by the material's property guid, not by the material guid itself.
        /// </summary>
        public IEnumerable<ICrossLaminatedTimberLayer> GetLayers(Guid materialGuid)
        {
            Domain.Models.Dimension.Material.IMaterial material = unitOfWork.MaterialRepository.Get(materialGuid);
            return unitOfWork.CrossLaminatedTimberLayerRepository.GetAllLayers(material.MaterialPropertyGuid);
        }
    }
}
