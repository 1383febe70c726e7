/*
 * Holds a pair of nullable plastic limits for one degree of freedom: Positive on the tension side
 * and Negative on the compression side. A null side means no limit is set, but its meaning depends
 * on the method. GetLimit and GetMinimumLimit treat null as positive infinity, while GetTension
 * and GetCompression treat it as zero. Equality compares both sides with a tolerance of 0.1,
 * treats two nulls as equal, and treats a null against a value as different.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class PlasticLimit : PlasticLimitDto, IPlasticLimit
    {
        /// <summary>
        /// Both sides start at 10^6, which is the value PlasticLimits treats as effectively
        /// unlimited when it tests for shear, compression and tension limits.
        /// </summary>
        public PlasticLimit()
        {
            Positive = Math.Pow(10, 6);
            Negative = Math.Pow(10, 6);
        }
        public PlasticLimit(double? negative, double? positive)
        {
            Negative = negative;
            Positive = positive;
        }
        public PlasticLimit(PlasticLimitDto dto)
        {
            Positive = dto.Positive;
            Negative = dto.Negative;
        }

        public IPlasticLimit DeepCopy()
        {
            return new PlasticLimit{Positive=Positive,Negative=Negative};
        }
        public IPlasticLimit ShallowCopy()
        {
            return (IPlasticLimit) MemberwiseClone();
        }

        public PlasticLimitDto ConvertToDto()
        {
            return this;
        }

        public bool Equals(IPlasticLimit other)
        {
            if (other == null)
            {
                return false;
            }
            if (!NullableDoubleEqual(Positive, other.Positive))
            {
                return false;
            }
            if (!NullableDoubleEqual(Negative, other.Negative))
            {
                return false;
            }
            return true;
        }

        public double GetCompression()
        {
            return Negative ?? default;
        }

        public double GetTension()
        {
            return Positive ?? default;
        }

        public IPlasticLimit GetLimit(IStiffness stiffness)
        {
            // A missing limit becomes infinity first, and then any side whose stiffness is below
            // 10^-3 is clamped to 0. For example, a Negative stiffness of 0.0005 with a Negative
            // limit of 200 gives 0, while a stiffness of 5 keeps 200.
            var neg = Negative ?? double.PositiveInfinity;
            var pos = Positive ?? double.PositiveInfinity;
            if (stiffness.Negative < Math.Pow(10,-3))
            {
                neg = 0;
            }

            if (stiffness.Positive < Math.Pow(10,-3))
            {
                pos = 0;
            }
            return new PlasticLimit(neg, pos);
        }

        private static bool NullableDoubleEqual(double? d1, double? d2)
        {
            if (d1==null&&d2==null)
            {
                return true;
            }
            if (d1==null ^ d2==null)
            {
                // Got to this point when things are not the same
                // if one of the values is null
                return false;
            }

            // Both values are non-null at this point, so diff.Value cannot throw. For example,
            // 100.05 and 100.0 differ by 0.05 and count as equal.
            var diff = d1 - d2;
            if (Math.Abs(diff.Value) > 0.1)
            {
                return false;
            }

            return true;
        }

        public IPlasticLimit GetMinimumLimit(IPlasticLimit other)
        {
            // Takes the smaller limit on each side, counting null as infinity, so a side is
            // null-free unless both inputs are null, in which case it is infinity. For example,
            // (null, 50) against (30, null) gives Negative 30 and Positive 50.
            return new PlasticLimit(
                Math.Min(Negative??double.PositiveInfinity,other.Negative??double.PositiveInfinity),
                Math.Min(Positive??double.PositiveInfinity, other.Positive??double.PositiveInfinity));
        }
    }
}
