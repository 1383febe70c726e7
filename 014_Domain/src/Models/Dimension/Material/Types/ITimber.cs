/*
 * Describes timber properties: characteristic bending, tension and compression strengths parallel
 * and perpendicular to the grain, a shear value, mean and characteristic elasticity and rigidity
 * moduli, and a characteristic density. That density is separate from the Density inherited from
 * IMaterialType.
 */
namespace Domain.Models.Dimension.Material.Types
{
    public interface ITimber : IMaterialType
    {
        double BendingParallelToGrainCharacteristic { get; set; }
        double BendingPerpendicularToGrainCharacteristic { get; set; }
        double TensionParallelToGrainCharacteristic { get; set; }
        double TensionPerpendicularToGrainCharacteristic { get; set; }
        double CompressionParallelToGrainCharacteristic { get; set; }
        double CompressionPerpendicularToGrainCharacteristic { get; set; }
        double ShearCharacteristic { get; set; }
        double ElasticityModulusMeanParallelToGrainMean { get; set; }
        double ElasticityModulusMeanPerpendicularToGrainMean { get; set; }
        double ElasticityModulusCharacteristic { get; set; }
        double RigidityModulusMean { get; set; }
        double RigidityModulusCharacteristic { get; set; }
        double DensityCharacteristic { get; set; }
    }
}
