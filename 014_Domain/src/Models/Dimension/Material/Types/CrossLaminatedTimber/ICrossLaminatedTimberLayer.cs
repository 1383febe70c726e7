/*
 * Describes one cross laminated timber layer. It holds a material name, thickness, density, and
 * characteristic bending, tension and compression strengths both parallel and perpendicular to the
 * grain. It also carries further short-named numeric values and the material Guid inherited from
 * ICrossLaminatedTimberData.
 */
namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberLayer : ICrossLaminatedTimberData
    {
        string MaterialName { get; set; }
        double Thickness { get; set; }
        double Theta { get; set; }
        double Ex { get; set; }
        double Ey { get; set; }
        double nuxy { get; set; }
        double Gxy { get; set; }
        double Gxz { get; set; }
        double Gyz { get; set; }
        double Density { get; set; }
        double BendingParallelToGrainCharacteristic { get; set; }
        double BendingPerpendicularToGrainCharacteristic { get; set; }
        double TensionParallelToGrainCharacteristic { get; set; }
        double TensionPerpendicularToGrainCharacteristic { get; set; }
        double CompressionParallelToGrainCharacteristic { get; set; }
        double CompressionPerpendicularToGrainCharacteristic { get; set; }
        double fxyk { get; set; }
        double fvk { get; set; }
        double fRk { get; set; }
        double fTork { get; set; }

        /// <summary>
        /// This is the only method here; every other member is a settable value. It returns a
        /// figure per square metre of the layer.
        /// </summary>
        double GetWeightPerSquareMeter();
    }
}
