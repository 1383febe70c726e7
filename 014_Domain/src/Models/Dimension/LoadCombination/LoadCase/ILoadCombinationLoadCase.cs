/*
 * Links a load case to a load combination by their Guids, with a Coefficient.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Domain.Models.Dimension.LoadCombination.LoadCase
{
    public interface ILoadCombinationLoadCase : IModel
    {
        double Coefficient { get; set; }
        Guid LoadCase { get; set; }
        Guid LoadCombination { get; set; }
    }
}
