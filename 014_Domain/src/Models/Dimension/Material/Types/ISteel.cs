/*
 * Describes steel properties as settable numbers, with density inherited from IMaterialType. It
 * declares queries for the minimum and maximum yield and ultimate strength, and checks whether
 * those strengths equal the strengths of one or several other steels.
 */
using System.Collections.Generic;

namespace Domain.Models.Dimension.Material.Types
{
    public interface ISteel : IMaterialType
    {
        double E0 { get; set; }

        double E1 { get; set; }
        double E2 { get; set; }
        double nu0 { get; set; }
        double nu1 { get; set; }
        double nu2 { get; set; }
        double alpha0 { get; set; }
        double alpha1 { get; set; }
        double alpha2 { get; set; }
        double G0 { get; set; }
        double G1 { get; set; }
        double G2 { get; set; }
        /// <summary>
        /// The Fyk and Fuk properties each carry a numeric suffix, but the suffix sets differ: Fyk
        /// has nine (16 to 400) and Fuk has six (3 to 400), sharing only 40, 100, 150, 250 and 400.
        /// </summary>
        double Fyk16 { get; set; }
        double Fyk40 { get; set; }
        double Fyk63 { get; set; }
        double Fyk80 { get; set; }
        double Fyk100 { get; set; }
        double Fyk150 { get; set; }
        double Fyk200 { get; set; }
        double Fyk250 { get; set; }
        double Fyk400 { get; set; }
        double Fuk3 { get; set; }
        double Fuk40 { get; set; }
        double Fuk100 { get; set; }
        double Fuk150 { get; set; }
        double Fuk250 { get; set; }
        double Fuk400 { get; set; }
        /// <summary>
        /// The gammaM properties come in Ultimate and Accident pairs for the suffixes 0, 1, 2 and
        /// 5, which gives eight in all.
        /// </summary>
        double gammaM0Ultimate { get; set; }
        double gammaM0Accident { get; set; }
        double gammaM1Ultimate { get; set; }
        double gammaM1Accident { get; set; }
        double gammaM2Ultimate { get; set; }
        double gammaM2Accident { get; set; }
        double gammaM5Ultimate { get; set; }
        double gammaM5Accident { get; set; }
        /// <summary>
        /// These modulus, Poisson and Alpha values sit beside the short-named E, nu, alpha and G
        /// groups above as separate properties; nothing here ties one group to the other.
        /// </summary>
        double CharacteristicElasticityModulus { get; set; }
        double ElasticityModulusd0 { get; set; }
        double ElasticityModulusd1 { get; set; }
        double ShearModulus { get; set; }
        double PoissonRatio { get; set; }
        double Alpha { get; set; }

        double GetMinimumYieldStrength();
        double GetMinimumUltimateStrength();
        double GetMaximumYieldStrength();
        double GetMaximumUltimateStrength();

        bool IsYieldStrengthEqual(ISteel steel);
        /// <summary>
        /// The sequence overloads let one steel be compared against several others in a single
        /// call.
        /// </summary>
        bool IsYieldStrengthEqual(IEnumerable<ISteel> steel);
        bool IsUltimateStrengthEqual(ISteel steel);
        bool IsUltimateStrengthEqual(IEnumerable<ISteel> steel);
    }
}
