/*
 * Cross-laminated timber material settings that are their own transfer object, with a copy
 * constructor and tolerance-based equality. The Equals overloads chain together: no tolerance
 * means six decimals, and a decimal count becomes 10 to the minus that count. The double overload
 * then compares Guid exactly, each gamma, kDef and system factor within that tolerance, and
 * finally ServiceClass exactly.
 */
using System;
using Domain.DataTransferObject.Material.Types.CrossLaminatedTimber;

namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber {

    public class CrossLaminatedTimber : CrossLaminatedTimberDto, ICrossLaminatedTimber, IDto<CrossLaminatedTimberDto> {

        public CrossLaminatedTimber() {

        }

        public CrossLaminatedTimber(CrossLaminatedTimberDto timberDto) {
            Guid = timberDto.Guid;
            gammaMUltimate = timberDto.gammaMUltimate;
            gammaMAccident = timberDto.gammaMAccident;
            kDefUltimate = timberDto.kDefUltimate;
            kDefQuasi = timberDto.kDefQuasi;
            kDefFrequent = timberDto.kDefFrequent;
            kDefCharacteristic = timberDto.kDefCharacteristic;
            ServiceClass = timberDto.ServiceClass;
            SystemFactor = timberDto.SystemFactor;


        }

        public CrossLaminatedTimberDto ConvertToDto() {
            return this;

        }

        public bool Equals(ICrossLaminatedTimber other) {
            // Six decimals gives a tolerance of 0.000001.
            return Equals(other, 6);
        }

        public bool Equals(ICrossLaminatedTimber other, int decimalTolerance) {
            // For example, 3 gives 0.001, and a negative count such as -2 gives a tolerance of
            // 100.
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        public bool Equals(ICrossLaminatedTimber other, double tolerance) {

            if (other == null) return false;

            // Identity must match exactly before any numeric field is compared.
            if (Guid != other.Guid) return false;

            // A difference equal to the tolerance still counts as equal; only a larger one fails.
            // With tolerance 0.01, values 1.25 and 1.255 match.
            if (Math.Abs(gammaMUltimate - other.gammaMUltimate) > tolerance) return false;
            if (Math.Abs(gammaMAccident - other.gammaMAccident) > tolerance) return false;
            if (Math.Abs(kDefUltimate - other.kDefUltimate) > tolerance) return false;
            if (Math.Abs(kDefQuasi - other.kDefQuasi) > tolerance) return false;
            if (Math.Abs(kDefFrequent - other.kDefFrequent) > tolerance) return false;
            if (Math.Abs(kDefCharacteristic - other.kDefCharacteristic) > tolerance) return false;


            if (Math.Abs(SystemFactor - other.SystemFactor) > tolerance) return false;

            // ServiceClass is compared exactly, not within the tolerance.
            if (ServiceClass != other.ServiceClass) return false;
            return true;
        }

    }

}
