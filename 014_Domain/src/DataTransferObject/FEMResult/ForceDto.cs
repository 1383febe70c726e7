/*
 * A plain X, Y, Z triple, used for both forces and moments.
 */
using System;

namespace Domain.DataTransferObject.FEMResult
{
    public class ForceDto
    {
        public Double X { get; set; }
        public Double Y { get; set; }
        public Double Z { get; set; }
    }
}
