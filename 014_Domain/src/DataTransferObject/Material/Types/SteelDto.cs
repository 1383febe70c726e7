/*
 * Holds one steel material's values as independent numbers keyed by Guid, with the indexed sets E,
 * nu, alpha and G each stored as three separate properties. No property is computed from another,
 * and none is nullable, so an unset value reads as 0.
 */
using System;

namespace Domain.DataTransferObject.Material.Types
{
    /// <summary>
    /// Moduli, yield and ultimate strengths by thickness and partial factors of a steel material, keyed by its Guid.
    /// </summary>
    public class SteelDto
    {
        public Guid Guid { get; set; }
        public double Density { get; set; }
        public double E0 { get; set; }
        public double E1 { get; set; }
        public double E2 { get; set; }
        public double nu0 { get; set; }
        public double nu1 { get; set; }
        public double nu2 { get; set; }
        public double alpha0 { get; set; }
        public double alpha1 { get; set; }
        public double alpha2 { get; set; }
        public double G0 { get; set; }
        public double G1 { get; set; }
        public double G2 { get; set; }
        /// <summary>
        /// The yield strengths, and the Fuk ultimate strengths below, are fixed separate
        /// properties; choosing the one that applies to a given case is left to the code that reads
        /// them.
        /// </summary>
        public double Fyk16 { get; set; }
        public double Fyk40 { get; set; }
        public double Fyk63 { get; set; }
        public double Fyk80 { get; set; }
        public double Fyk100 { get; set; }
        public double Fyk150 { get; set; }
        public double Fyk200 { get; set; }
        public double Fyk250 { get; set; }
        public double Fyk400 { get; set; }
        public double Fuk3 { get; set; }
        public double Fuk40 { get; set; }
        public double Fuk100 { get; set; }
        public double Fuk150 { get; set; }
        public double Fuk250 { get; set; }
        public double Fuk400 { get; set; }
        /// <summary>
        /// Partial factors come in Ultimate and Accident pairs; a reader picks the property for the
        /// design situation it checks.
        /// </summary>
        public double gammaM0Ultimate { get; set; }
        public double gammaM0Accident { get; set; }
        public double gammaM1Ultimate { get; set; }
        public double gammaM1Accident { get; set; }
        public double gammaM2Ultimate { get; set; }
        public double gammaM2Accident { get; set; }
        public double gammaM5Ultimate { get; set; }
        public double gammaM5Accident { get; set; }
        /// <summary>
        /// Stored beside E0 to E2 with no link between them, so changing one does not update the
        /// others.
        /// </summary>
        public double CharacteristicElasticityModulus { get; set; }
        public double ElasticityModulusd0 { get; set; }
        public double ElasticityModulusd1 { get; set; }
        public double ShearModulus { get; set; }
        public double PoissonRatio { get; set; }
        public double Alpha { get; set; }
    }
}
