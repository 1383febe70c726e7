/*
 * For each load combination, writes a companion reaction load case and then the combination itself
 * through the fluent writer. The combination lists its stored load cases with their coefficients,
 * followed by the reaction case with factor 1. The reaction case guid comes from
 * ConvertToUniqueGuidReactionLoadCase, the same call the line-support converter uses to tag its
 * reaction loads.
 */
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.UnitOfWork;
using Fluent.StruXML;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.StruXML.Loads;

public class LoadCombinationStruXMLBuilder
{
    private readonly IFluentStruXML fluentStruXML;
    private readonly IUnitOfWork unitOfWork;

    public LoadCombinationStruXMLBuilder(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork)
    {
        this.fluentStruXML = fluentStruXML;
        this.unitOfWork = unitOfWork;
    }

    public void AddReactionLoadCaseToLoadCombinations(IEnumerable<ILoadCombination> loadCombinations)
    {
        foreach (var loadCombination in loadCombinations)
        {
            var loadCaseGuid = loadCombination.ConvertToUniqueGuidReactionLoadCase();
            fluentStruXML.AddLoadCase()
                .SetGuid(loadCaseGuid)
                .SetName("Reactions - " + loadCombination.Name.Substring(0, System.Math.Min(loadCombination.Name.Length, 50)))
                .SetLoadCaseType(Fluent.StruXML.Loads.LoadCase.LoadCaseType.DeadLoad)
                .DurationClass(Loadcasedurationtype.Instantaneous)
                .Build();

            var addLoadCaseGamma = fluentStruXML
                .AddLoadCombination()
                .SetGuid(loadCombination.Guid)
                .SetName(loadCombination.Name)
                .Type(ConvertLoadCombinationType(loadCombination.LoadCombinationType));
            foreach (var combinationLoadCase in unitOfWork.LoadCombinationLoadCaseRepository
                         .GetAllLoadCasesInLoadCombination(loadCombination.Guid))
            {
                // Each stored link holds only a load case key, so the load case is fetched to
                // obtain the guid that is written.
                var loadCase = unitOfWork.LoadCaseRepository.Get(combinationLoadCase.LoadCase);
                // Each AddLoadCase…GammaFactor step returns the builder that the next step
                // continues from, so the variable is reassigned on every pass.
                addLoadCaseGamma =
                    addLoadCaseGamma
                        .AddLoadCase(loadCase.Guid)
                        .GammaFactor(combinationLoadCase.Coefficient);
            }

            // The reaction case is added after all stored cases, with factor 1, so reactions enter
            // the combination unscaled.
            addLoadCaseGamma
                .AddLoadCase(loadCaseGuid)
                .GammaFactor(1);
        }
    }

    /// <summary>
    /// Maps the domain combination type to the file's type; any unlisted value, including ones
    /// added later, falls back to ULS_STR.
    /// </summary>
    private Loadcombtype ConvertLoadCombinationType(LoadCombinationType loadCombinationLoadCombinationType)
    {
        switch (loadCombinationLoadCombinationType)
        {
            case LoadCombinationType.Characteristic:
                return Loadcombtype.SLS_RARE;
            case LoadCombinationType.Accident:
                return Loadcombtype.ULS_ACC;
            case LoadCombinationType.QuasiPermanent:
                return Loadcombtype.SLS_PERMA;
            case LoadCombinationType.Ultimate:
                return Loadcombtype.ULS_STR;
            case LoadCombinationType.AccidentSeismic:
                return Loadcombtype.ULS_EQ;
            // Frequent maps to SLS_RARE, the same file type as Characteristic.
            case LoadCombinationType.Frequent:
                return Loadcombtype.SLS_RARE;
            default:
                return Loadcombtype.ULS_STR;
        }
    }
}
