/*
 * Records three kdef values and fifteen kmod values for an orthotropic shell material. The kmod
 * values cover the Permanent, Longterm, Mediumterm, Shortterm and Instantaneous groups, each with
 * the suffixes 1 to 3. The kdef names match those in ICrossLaminatedTimberServiceFactors.
 */
namespace Domain.Models.Dimension.Material.Types.OrthotropicShell
{
    public interface IOrthotropicShellServiceFactors : IOrthotropicShellData
    {
        double kdef1 { get; set; }
        double kdef2 { get; set; }
        double kdef3 { get; set; }
        double kmodPermanent1 { get; set; }
        double kmodPermanent2 { get; set; }
        double kmodPermanent3 { get; set; }
        double kmodLongterm1 { get; set; }
        double kmodLongterm2 { get; set; }
        double kmodLongterm3 { get; set; }
        double kmodMediumterm1 { get; set; }
        double kmodMediumterm2 { get; set; }
        double kmodMediumterm3 { get; set; }
        double kmodShortterm1 { get; set; }
        double kmodShortterm2 { get; set; }
        double kmodShortterm3 { get; set; }
        double kmodInstantaneous1 { get; set; }
        double kmodInstantaneous2 { get; set; }
        double kmodInstantaneous3 { get; set; }
    }
}
