/*
 * Creates PlasticMaterial2D pairs of ultimate and other limits for a slab mark. Each half first
 * looks up the slab material through the unit of work. Non-concrete material gets 10^8 for every
 * limit. Concrete derives shear and compression from design values scaled by the slab thickness
 * and by 1000, with tension fixed at 10^8. GetUnlimited skips the lookup and returns default
 * limits.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;

namespace PREFAB.PlasticOptimization.Utilization.MaterialLimit{
    public class MaterialLimitBuilder{
        private readonly IUnitOfWork unitOfWork;
        private readonly IConcreteDesignValues concreteDesignValues;

        public MaterialLimitBuilder(IUnitOfWork unitOfWork, IConcreteDesignValues concreteDesignValues){
            this.unitOfWork = unitOfWork;
            this.concreteDesignValues = concreteDesignValues;
        }

        public PlasticMaterial2D GetUnlimited(){
            return new PlasticMaterial2D(new LoadCombinationPlasticMaterial2D(), new LoadCombinationPlasticMaterial2D());
        }

        public PlasticMaterial2D GetShellPlasticLimit(ISlabMark slabMark){
            return new PlasticMaterial2D(
                GetUltimateShellPlasticLimit(slabMark),
                GetOtherShellPlasticLimit(slabMark));
        }

        private IEdgeForce2D GetUltimateShellPlasticLimit(ISlabMark slabMark){
            // The parameterless constructor leaves every limit at 10^8, the same values the other
            // non-concrete branch passes explicitly.
            if (unitOfWork.MaterialRepository.Get(slabMark.Material).MaterialType != MaterialType.Concrete){
                return new LoadCombinationPlasticMaterial2D();
            }

            // Example: an upper shear value of 0.5 on a slab 0.2 thick gives 0.5 * 0.2 * 1000 =
            // 100.
            double shearLimit = concreteDesignValues.UpperShearLimitUltimate(slabMark.Material) * slabMark.Thickness * 1000;
            double compressionZoneLimit = concreteDesignValues.DesignCompressionZoneValue(slabMark.Material) * slabMark.Thickness * 1000;

            return new LoadCombinationPlasticMaterial2D(
                shearLimit,
                System.Math.Pow(10, 8),
                compressionZoneLimit);
        }

        private IEdgeForce2D GetOtherShellPlasticLimit(ISlabMark slabMark){
            var material = unitOfWork.MaterialRepository.Get(slabMark.Material);
            if (material.MaterialType != MaterialType.Concrete){
                return new LoadCombinationPlasticMaterial2D(
                    System.Math.Pow(10, 8),
                    System.Math.Pow(10, 8),
                    System.Math.Pow(10, 8));
            }

            double shearLimit = concreteDesignValues.UpperShearLimitCharacteristic(slabMark.Material) * slabMark.Thickness * 1000;
            // Compression here uses the characteristic compressive cylinder strength from the
            // concrete material record, found through the material's MaterialPropertyGuid, instead
            // of the design compression zone value.
            double compressionZoneLimit = unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid).CharacteristicCompressiveCylinderStrength * slabMark.Thickness * 1000;

            return new LoadCombinationPlasticMaterial2D(
                shearLimit,
                System.Math.Pow(10, 8),
                compressionZoneLimit);
        }
    }
}
