/*
 * Links one load case to one load combination by Guid, with a coefficient.
 */
using Common.DataModels;
using System;

namespace Domain.DataTransferObject.LoadCombination.LoadCase
{
    public class LoadCombinationLoadCaseDto
    {
        public Guid Guid { get; set; }
        public double Coefficient { get; set; }
        public Guid LoadCase { get; set; }
        public Guid LoadCombination { get; set; }
    }
}
