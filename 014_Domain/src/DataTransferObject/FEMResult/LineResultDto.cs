/*
 * One sample of force and moment at a single placement value along a line.
 */
using System;

namespace Domain.DataTransferObject.FEMResult
{
    public class LineResultDto
    {
        public Double Placement { get; set; }
        public ForceDto Force { get; set; }
        public ForceDto Moment { get; set; }
    }
}
