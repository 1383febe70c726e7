/*
 * Records strength values for an orthotropic shell as 0 and 90 suffixed pairs for the fm, ft, fc
 * and fr prefixes, plus a single fv_k.
 */
namespace Domain.Models.Dimension.Material.Types.OrthotropicShell
{
    public interface IOrthotropicShellStrength : IOrthotropicShellData
    {
        double fm_k0 { get; set; }
        double fm_k90 { get; set; }
        double ft_k0 { get; set; }
        double ft_k90 { get; set; }
        double fc_k0 { get; set; }
        double fc_k90 { get; set; }
        double fr_k0 { get; set; }
        double fr_k90 { get; set; }
        double fv_k { get; set; }
    }
}
