/*
 * Holds one load combination's settings: a number and name, active and print flags, analysis
 * option flags, integer options and its type. LoadCombinationLoadCaseDto rows refer to it by Guid.
 */
using Common.DataModels;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using System;

namespace Domain.DataTransferObject.LoadCombination
{
    public class LoadCombinationDto
    {
        public Guid Guid { get; set; }
        public Int32 Number { get; set; }
        public String Name { get; set; }
        public Boolean Active { get; set; }
        public Boolean Print { get; set; }
        public Boolean IsPlasticSolutionFound { get; set; }
        public Boolean Uplift { get; set; }
        public Boolean Plastic { get; set; }
        public Boolean Crack { get; set; }
        public Boolean SecondOrder { get; set; }
        public Int32 ImpShape { get; set; }
        public Int32 ConstructionStage { get; set; }
        public Boolean NonLinearSoil { get; set; }
        public Int32 GroundWater { get; set; }
        /// <summary>
        /// Defaults to Ultimate, so an instance that never sets this property still carries that
        /// type.
        /// </summary>
        public LoadCombinationType LoadCombinationType { get; set; } = LoadCombinationType.Ultimate;
    }
}
