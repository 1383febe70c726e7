/*
 * Declares a numbered, named load combination with its type, active and print flags, and analysis
 * settings held as bools and ints. It also provides type tests, name helpers, an ordering value
 * and a conversion to a Guid.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DataStructureDimension.Enums;
using LoadCombinationType = DataStructureDimension.Enums.LoadCombinationType;

namespace Domain.Models.Dimension.LoadCombination
{
    public interface ILoadCombination : IModel
    {
        int Number { get; set; }
        string Name { get; set; }
        LoadCombinationType LoadCombinationType { get; set; }
        bool Active { get; set; }
        bool Print { get; set; }
        bool IsPlasticSolutionFound { get; set; }
        bool Uplift { get; set; }
        bool Plastic { get; set; }
        bool Crack { get; set; }
        bool SecondOrder { get; set; }
        int ImpShape { get; set; }
        int ConstructionStage { get; set; }
        bool NonLinearSoil { get; set; }
        int GroundWater { get; set; }
        bool IsTypeAccident();
        /// <summary>
        /// These three tests return bools derived from the combination.
        /// </summary>
        bool IsUltimate();
        bool IsService();
        string NameId();
        string LoadCombinationTypeFEMDesign();
        int GetOrderLoadCombinationType();

        Guid ConvertToUniqueGuidReactionLoadCase();
    }
}
