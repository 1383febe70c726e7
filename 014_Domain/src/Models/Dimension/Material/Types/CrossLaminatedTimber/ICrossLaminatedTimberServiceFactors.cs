/*
 * Records three service values for a cross laminated timber material, linked to it by Guid.
 */
namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberServiceFactors : ICrossLaminatedTimberData
    {
        double kdef1 { get; set; }
        double kdef2 { get; set; }
        double kdef3 { get; set; }
    }
}
