/*
 * Holds the distributed force and moment results for one element line under one load combination,
 * along with the line's length. Each distribution splits into X, Y and Z lists.
 */
using Common.DataModels;
using System;

namespace Domain.DataTransferObject.DimensionResult
{
    public class DimensionResultDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public Int32 LineIndex { get; set; }
        public ForceDistributionDto ForceDistribution { get; set; }
        public ForceDistributionDto MomentDistribution { get; set; }
        public Double Length { get; set; }
        public Boolean MovingLocal { get; set; }
    }
}
