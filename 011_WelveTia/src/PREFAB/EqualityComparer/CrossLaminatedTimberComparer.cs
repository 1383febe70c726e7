/*
 * Compares cross-laminated timber materials to a set number of decimal places. Equals hands the
 * check to the material's own tolerance-aware Equals. GetHashCode mixes the rounded numeric
 * properties with the service class and Guid.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;

namespace PREFAB.EqualityComparer
{
    public sealed class CrossLaminatedTimberComparer : IEqualityComparer<ICrossLaminatedTimber>
    {
        /// <summary>
        /// Decimal places passed to Round and to Equals. It is 6 unless the second constructor sets
        /// it.
        /// </summary>
        private readonly int decimalTolerance = 6;

        public CrossLaminatedTimberComparer()
        {
        }

        public CrossLaminatedTimberComparer(int decimalTolerance)
        {
            this.decimalTolerance = decimalTolerance;
        }

        public bool Equals(ICrossLaminatedTimber x, ICrossLaminatedTimber y)
        {
            // A null x gives false at once, even when y is also null. How a non-null x treats a
            // null y is left to its Equals.
            if (x == null)
            {
                return false;
            }

            return x.Equals(y, decimalTolerance);
        }

        public int GetHashCode(ICrossLaminatedTimber obj)
        {
            // Uses the 17/23 multiply-and-add combine. unchecked lets the arithmetic wrap on
            // overflow instead of throwing.
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + obj.gammaMUltimate.Round(decimalTolerance).GetHashCode();
                hash = hash * 23 + obj.gammaMAccident.Round(decimalTolerance).GetHashCode();
                hash = hash * 23 + obj.kDefCharacteristic.Round(decimalTolerance).GetHashCode();
                hash = hash * 23 + obj.kDefFrequent.Round(decimalTolerance).GetHashCode();
                hash = hash * 23 + obj.kDefQuasi.Round(decimalTolerance).GetHashCode();
                hash = hash * 23 + obj.kDefUltimate.Round(decimalTolerance).GetHashCode();
                hash = hash * 23 + obj.ServiceClass.GetHashCode();
                // Because the Guid is hashed, two materials hash alike only when their Guids
                // match, whatever their rounded values.
                hash = hash * 23 + obj.Guid.GetHashCode();

                return hash;
            }
        }
    }
}
