/*
 * Spring stiffness for one degree of freedom, split into a positive and a negative direction.
 * PlasticLimit.GetLimit reads it to zero the limits on near-free sides. Values are compared with a
 * 0.1 tolerance, and two stiffnesses merge by taking the smaller value in each direction.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    public class Stiffness : StiffnessDto, IStiffness
    {
        public Stiffness()
        {
        }

        public Stiffness(double negative, double positive)
        {
            Negative = negative;
            Positive = positive;
        }

        public Stiffness(StiffnessDto dto)
        {
            Positive = dto.Positive;
            Negative = dto.Negative;
        }

        /// <summary>
        /// Counts as free only when both directions are within 10^-6 of zero, which is tighter than
        /// the 10^-3 threshold PlasticLimit.GetLimit uses.
        /// </summary>
        public bool IsFree()
        {
            if (Math.Abs(Positive) > Math.Pow(10, -6))
            {
                return false;
            }
            if (Math.Abs(Negative) > Math.Pow(10, -6))
            {
                return false;
            }
            return true;
        }
        public double Maximum()
        {
            return Math.Max(Positive, Negative);
        }

        public double Minimum()
        {
            return Math.Min(Positive, Negative);
        }

        public IStiffness DeepCopy()
        {
            return new Stiffness(){Positive=Positive,Negative=Negative};
        }

        public IStiffness ShallowCopy()
        {
            return (IStiffness)MemberwiseClone();
        }

        public StiffnessDto ConvertToDto()
        {
            return this;
        }

        public bool Equals(IStiffness other)
        {
            if (other == null)
            {
                return false;
            }
            // Differences of up to 0.1 in each direction count as equal, so 1000.05 matches 1000
            // but 1000.2 does not.
            var diffPos = Positive - other.Positive;
            if (Math.Abs(diffPos) > 0.1)
            {
                return false;
            }
            var diffNeg = Negative - other.Negative;
            if (Math.Abs(diffNeg) > 0.1)
            {
                return false;
            }

            return true;
        }

        public IStiffness GetMinimumStiffness(IStiffness other)
        {
            // The constructor takes the negative value first, so the minimums are passed in that
            // order.
            return new Stiffness(
                Math.Min(Negative, other.Negative),
                Math.Min(Positive, other.Positive)
                );
        }
    }
}
