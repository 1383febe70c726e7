/*
 * Declares a named load case with a DurationClass, a SelfWeight flag and a LoadCaseType, all of
 * them settable.
 */
using System.Diagnostics.CodeAnalysis;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.LoadCase
{
    public interface ILoadCase : IModel
    {
        string Name { get; set; }
        DurationClass DurationClass { get; set; }
        bool SelfWeight { get; set; }
        //Not in Data Base
        LoadCaseType LoadCaseType { get; set; }
    }
}
