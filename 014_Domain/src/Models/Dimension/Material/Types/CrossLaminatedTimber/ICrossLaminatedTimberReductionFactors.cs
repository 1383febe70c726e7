/*
 * Records a manufacturer, a type string and four reduction values for cross laminated timber,
 * linked to the material by Guid.
 */
namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberReductionFactors : ICrossLaminatedTimberData
    {
        string Manufacture { get; set; }
        string Type { get; set; }
        double r33 { get; set; }
        double r66 { get; set; }
        double r77 { get; set; }
        double r88 { get; set; }
    }
}
