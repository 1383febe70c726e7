/*
 * Records stiffness values for an orthotropic shell as 0 and 90 suffixed pairs for the Em, Et, Ec
 * and Gr prefixes, plus a single Gv_k and rho.
 */
namespace Domain.Models.Dimension.Material.Types.OrthotropicShell
{
    public interface IOrthotropicShellStiffness : IOrthotropicShellData
    {
        double Em_k0 { get; set; }
        double Em_k90 { get; set; }
        double Et_k0 { get; set; }
        double Et_k90 { get; set; }
        double Ec_k0 { get; set; }
        double Ec_k90 { get; set; }
        double Gr_k0 { get; set; }
        double Gr_k90 { get; set; }
        double Gv_k { get; set; }
        double rho { get; set; }
    }
}
