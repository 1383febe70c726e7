/*
 * Describes a distribution per axis as lists of segments, each given by two x and two y values.
 * All three lists stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.DimensionResult
{
    public class ForceDistributionDto
    {
        public List<LineDistributionDto> X { get; set; }
        public List<LineDistributionDto> Y { get; set; }
        public List<LineDistributionDto> Z { get; set; }
    }

    public class LineDistributionDto
    {
        public Double x1 { get; set; }
        public Double x2 { get; set; }
        public Double y1 { get; set; }
        public Double y2 { get; set; }
    }
}
