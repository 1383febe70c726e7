namespace Domain.Models.Dimension.Material.Types
{
    public interface IMaterialType : IModel
    {
        double Density { get; set; }
    }
}
