/*
 * Holds one element's force and moment line distributions for a single load combination and line
 * index, and answers questions about them. Each query first picks one of the six components
 * through GetForceType, then sums per-line values from the ILineDistribution objects in it.
 * MergeToSingleLineDistribution swaps a set of same-sign line loads for one constant block with
 * the same resultant and centroid. Conversion to and from DimensionResultDto goes through the
 * concrete ForceDistribution type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.DimensionResult;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.DimensionResult
{
    public class DimensionResult : IDimensionResult, IDto<DimensionResultDto>
    {
        /// <summary>
        /// A fresh Guid is made for each new instance; the DTO constructor overwrites it with the
        /// stored one.
        /// </summary>
        public Guid Guid { get; set; } = Guid.NewGuid();

        public Guid LoadCombinationGuid { get; set; }

        public Guid ElementGuid { get; set; }

        public int LineIndex { get; set; }

        public IForceDistribution ForceDistribution { get; set; } = new ForceDistribution();

        public IForceDistribution MomentDistribution { get; set; } = new ForceDistribution();

        public double Length { get; set; }

        public bool MovingLocal { get; set; }

        public DimensionResult()
        {
        }

        public DimensionResult(Domain.DataTransferObject.DimensionResult.DimensionResultDto dto)
        {
            Guid = dto.Guid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            ElementGuid = dto.ElementGuid;
            LineIndex = dto.LineIndex;
            // The DTO distributions are wrapped in new ForceDistribution objects, which
            // ConvertToDto relies on when it casts back.
            ForceDistribution = new ForceDistribution(dto.ForceDistribution);
            MomentDistribution = new ForceDistribution(dto.MomentDistribution);
            Length = dto.Length;
            MovingLocal = dto.MovingLocal;
        }

        public int ResultCount()
        {
            // The count is the force and moment result counts added together.
            return ForceDistribution.ResultCount() + MomentDistribution.ResultCount();
        }

        public double GetResultant(ForceType forceType)
        {
            // An unmatched ForceType gives 0, because GetForceType then returns an empty list and
            // Sum of nothing is 0.
            return GetForceType(forceType).Sum(lineDistribution => lineDistribution.GetResultant());
        }

        public double GetResultantBetweenPoints(ForceType forceType, double start, double end)
        {
            // Each line distribution clips itself to start..end, and only those partial values are
            // summed.
            return GetForceType(forceType).Sum(lineDistribution =>
                lineDistribution.GetResultantBetweenPoints(start, end));
        }

        public double GetResultantMoment(ForceType forceType)
        {
            return GetForceType(forceType).Sum(lineDistribution => lineDistribution.GetResultantMoment());
        }

        public double ResultantMomentBetweenPoints(ForceType forceType, double start, double end)
        {
            return GetForceType(forceType).Sum(lineDistribution =>
                lineDistribution.GetResultantMomentBetweenPoints(start, end));
        }

        /// <summary>
        /// Returns the input, as a list, whenever the loads have mixed signs or the replacement
        /// block would reach below zero. Otherwise it returns one constant block whose area equals
        /// the summed resultant and whose centre lies at resultantMoment / resultant. The block
        /// spans twice the distance from that centre to the nearer end.
        /// </summary>
        public IEnumerable<ILineDistribution> MergeToSingleLineDistribution(
            IEnumerable<ILineDistribution> lineDistributions)
        {
            var lineDistributionList = lineDistributions.ToList();
            var max = false;
            var min = false;
            foreach (var lineDistribution in lineDistributionList)
            {
                // The sign test uses a 0.1 tolerance, so small noise does not count as a positive
                // or negative load.
                if (0.1 < lineDistribution.GetMaximumValue()) max = true;
                if (lineDistribution.GetMinimumValue() < -0.1) min = true;
            }

            // A positive part and a negative part cannot both be shown by one constant block, so
            // the input is kept.
            if (min && max) return lineDistributionList;

            double resultant = 0;
            double resultantMoment = 0;
            // The span is at least Length, but it grows if any line reaches past it.
            var maxLength = Length;
            foreach (var lineDistribution in lineDistributionList)
            {
                resultant += lineDistribution.GetResultant();
                resultantMoment += lineDistribution.GetResultantMoment();
                maxLength = Math.Max(maxLength, lineDistribution.x2);
            }

            // A near-zero resultant would make the centroid division blow up, so a single all-zero
            // line is returned instead.
            if (Math.Abs(resultant) < Math.Pow(10, -6))
                return new List<ILineDistribution> { new LineDistribution(0, 0, 0, 0) };

            var resultLine = resultantMoment / resultant;
            // Example: maxLength 10, resultant 20, moment 60 gives resultLine 3, length 6, height
            // 3.33 and x 0..6. With moment 140, resultLine is 7, length is 2*(10-7)=6 and the
            // block runs from x 4 to 10.
            var length = resultLine < maxLength / 2 ? resultLine * 2 : 2 * (maxLength - resultLine);
            var height = resultant / length;
            var defaultPosition = resultLine < maxLength / 2 ? 0 : maxLength - length;
            var x1 = defaultPosition;
            var x2 = defaultPosition + length;
            // A negative centroid gives a negative length, so x2 falls below 0 and the original
            // lines are returned.
            if (Math.Min(x1, x2) < 0) return lineDistributionList;

            var distribution = new LineDistribution(x1, height, x2, height);
            return new List<ILineDistribution> { distribution };
        }

        public IEnumerable<ILineDistribution> GetForceType(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return ForceDistribution.X;
                case ForceType.ForceY:
                    return ForceDistribution.Y;
                case ForceType.ForceZ:
                    return ForceDistribution.Z;
                case ForceType.MomentX:
                    return MomentDistribution.X;
                case ForceType.MomentY:
                    return MomentDistribution.Y;
                case ForceType.MomentZ:
                    return MomentDistribution.Z;
            }

            // Reached only for ForceType values not listed above.
            return new List<ILineDistribution>();
        }

        public DimensionResultDto ConvertToDto()
        {
            return new DimensionResultDto
            {
                Guid = Guid,
                LoadCombinationGuid = LoadCombinationGuid,
                ElementGuid = ElementGuid,
                LineIndex = LineIndex,
                ForceDistribution = ((ForceDistribution)ForceDistribution).ConvertToDto(),
                MomentDistribution = ((ForceDistribution)MomentDistribution).ConvertToDto(),
                Length = Length,
                MovingLocal = MovingLocal
            };
        }
    }
}
