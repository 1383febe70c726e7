/*
 * Third stage: after loads, supplying load combinations moves the builder to
 * IEquilibriumInformationBuild, where Build can be called.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination;

namespace Domain.Services.Equilibrium
{
    public interface IEquilibriumInformationLoadCombinations
    {
        IEquilibriumInformationBuild LoadCombinations(
            IEnumerable<ILoadCombination> loadCombinations
        );
    }
}
